/// <summary>
/// Choice of ad display order: round robin is one, priority two.
/// </summary>
public enum ConsoliAdsShowAdMechanism
{
	RoundRobin = 1,
	Priority
}
