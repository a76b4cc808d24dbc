/// <summary>
/// Video zone kinds: none, interstitial, or V4VC.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}
