/*
 * Callback delegates for ad view events; the internal variants also carry an integer unique id
 * alongside any error text.
 */
using System.Collections.Concurrent;
using UnityEngine;

namespace AudienceNetwork
{
	public delegate void FBAdViewBridgeCallback ();

	public delegate void FBAdViewBridgeErrorCallback (string error);

	internal delegate	void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

	internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);
}
