/*
 * Serializable choice among three analytics services, numbered from one upward.
 */
using System;
[Serializable]
public enum CAAnalytics
{
	FireBaseAnalytics = 1,
	GoogleAnalytics,
	FlurryAnalytics
};
