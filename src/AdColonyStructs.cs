// Defines all the properties for a given video zone.
public class ADCVideoZone {
  public ADCVideoZoneType zoneType;
  /// <summary>
  /// The constructor overwrites both fields; zoneId starts empty rather than null.
  /// </summary>
  public string zoneId = string.Empty;

  public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType) {
    this.zoneId = newZoneId;
    this.zoneType = newVideoZoneType;
  }
}

// Defines what type of video zone is being requested
public enum ADCVideoZoneType {
  None = 0,

  Interstitial = 1,

  V4VC = 2,
}
