/*
 * Callback delegates for rewarded video ad events; the internal variants add an integer unique id
 * before the optional error string.
 */
using System.Collections.Concurrent;
using UnityEngine;

namespace AudienceNetwork
{
	public delegate void FBRewardedVideoAdBridgeCallback ();

	public delegate void FBRewardedVideoAdBridgeErrorCallback (string error);

	internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback (int uniqueId, string error);

	internal delegate void FBRewardedVideoAdBridgeExternalCallback (int uniqueId);
}
