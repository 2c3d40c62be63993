/*
 * Callback type that receives one IconToLoad, such as when an icon load finishes.
 */
using UnityEngine;

public delegate void IconHandler(IconToLoad icon);
