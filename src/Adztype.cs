/// <summary>
/// Ad network of one entry of GameManager.pub_type; ShowAd_unity cycles through the list.
/// </summary>
public enum Adztype
{
	admob,
	charboost,
	unity,
	vungle
}
