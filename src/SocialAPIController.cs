/*
 * Initialization states for the social API and for a social network; only SocialAPIStatus has
 * NotSupported, and only SocialNetworkStatus has InitializationFailed.
 */
using UnityEngine;
using JsonFx.Json;

public enum SocialAPIStatus
{
    NotInitialized, Initialized, Initializing, NotSupported
}

public enum SocialNetworkStatus
{
    NotInitialized, Initialized, Initializing, InitializationFailed
}
