/*
 * Connection lifecycle states, plus a state for the application's own initialization.
 */
using UnityEngine;

public enum ConnectionState
{ 
	Disconnected,
	Connecting,
	Connected,
	Disconnecting,
	InitializingApplication
}
