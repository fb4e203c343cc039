/*
 * Callback delegates for native ad events, plus a validation callback that takes a success flag;
 * the internal variants add an integer unique id.
 */
using System.Collections.Concurrent;
using UnityEngine;

namespace AudienceNetwork
{
	/// <summary>
	/// Callback signatures for native ads.
	/// </summary>
	public delegate void FBNativeAdBridgeCallback ();

	public delegate void FBNativeAdBridgeErrorCallback (string error);

	internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);

	internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);

	public delegate void FBNativeAdHandlerValidationCallback (bool success);
}
