/*
 * Puts a uint, an int, a float and four separate bytes on the same four bytes of memory, so
 * writing one field reinterprets those bits through the others.
 */
using UnityEngine;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit)]
public struct FourBytesConverter {
	[FieldOffset(0)]
	public uint @uint;
	[FieldOffset(0)]
	public int @int;
	[FieldOffset(0)]
	public float @float;
	[FieldOffset(0)]
	public byte byte0;
	[FieldOffset(1)]
	public byte byte1;
	[FieldOffset(2)]
	public byte byte2;
	[FieldOffset(3)]
	public byte byte3;
}
