using System;

/// <summary>
/// Base of a goods database entry; each platform adds its own price blocks.
/// </summary>
[Serializable]
public class GoodsDBItemInfoBase
{
}
