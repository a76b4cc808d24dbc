/*
 * Holds an ad zone's id and type, both set by the constructor.
 */
using UnityEngine;
public class ADCVideoZone {
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	// c'tor
	public ADCVideoZone( string newZoneId, ADCVideoZoneType newVideoZoneType ) {
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}
