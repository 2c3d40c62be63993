/*
 * Holds a ship camouflage; when _isDefault is set, reads return the loadout's default camouflage
 * texture, and CamoIcon builds and caches a sprite from the texture.
 */
using UnityEngine;

public class ItemShipCamouflage : MonoBehaviour
{
    public bool _isDefault;

    private Sprite _chacedCamoIcon;

    [SerializeField]
    private Camouflage _camouflage = new Camouflage();

    public Camouflage Camouflage
    {
        get
        {
            // This writes the default texture into the stored camouflage on every read, so once
            // read as default the stored texture is replaced.
            _camouflage.Texture = _isDefault ? BB_LodoutData.instance.DefaultCamouflage.Texture : _camouflage.Texture;
            return _camouflage;
        }
    }

    public Sprite CamoIcon
    {
        get
        {
            if (_camouflage == null)
            {
                _chacedCamoIcon = GetComponent<BB_Item>().GetIcon();
            }
            else if (_chacedCamoIcon == null)
            {
                // The sprite uses the lower half of the texture, since Unity texture rects start
                // at the bottom left; the texture must be a Texture2D for the cast.
                _chacedCamoIcon = Sprite.Create((Texture2D)_camouflage.Texture, new Rect(0f, 0f, _camouflage.Texture.width, _camouflage.Texture.height / 2f), new Vector2(0.5f, 0.5f));
            }
            return _chacedCamoIcon;
        }
    }
}
