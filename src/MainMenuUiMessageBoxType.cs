/*
 * Message box kinds: a plain message or a message with a choice.
 */
using UnityEngine;

public enum MainMenuUiMessageBoxType
{ 
    Message,
    MessageChoose
}
