/*
 * One static FourBytesConverter shared by every caller; its fields overlap, so each write replaces
 * whatever value the previous user left in it.
 */
using UnityEngine;
using System.Security.Cryptography;

public static class SecurityHelper {

	public static FourBytesConverter converter;
}
