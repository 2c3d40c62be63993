/*
 * What closing a message box does: quit the application or run custom handling.
 */
using UnityEngine;

public enum  ExitFromMessageBoxType
{ 
    APPLICATION_QUIT,
    CUSTOM
}
