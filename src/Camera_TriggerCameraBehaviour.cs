/*
 * Enums that pick which mouse or touch input drives the camera and how the camera moves.
 */
using UnityEngine;


public enum CameraMouseInputType
{LeftMouse, RightMouse, LeftAndRight, MouseScroll, MobileTouch, All} 
	
public enum CameraMovementType
{Normal, Dynamic, Towars}
