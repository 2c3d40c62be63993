/*
 * Gathers, in Awake, every material on child MeshRenderers whose shader is the camo shader, keyed
 * by renderer name and slot. Assigning the Camouflage property writes its texture into _CamoTex on
 * each gathered material. Because mesh.materials returns the renderer's own material instances,
 * the change affects this ship only.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipCamo:MonoBehaviour
{
    public const string WEAPON_SHADER_NAME = "Mobile/Specular Cubemap Camo 1";
    public const string WEAPON_LAYER = "Player";
    Camouflage _camouflage;

    public Camouflage Camouflage
    {
        get { return _camouflage; }
        set { _camouflage = value;
            OnCamoInstalled(_camouflage); }
    }

    private void OnCamoInstalled(Camouflage newCamo)
    {
        SetCamouflage(newCamo);
    }

    Dictionary<string, Material> Materials = new Dictionary<string, Material>();
    private void GenerateMaterialList()
    {
        if (Materials == null)
        {
            Materials=new Dictionary<string, Material>();
        }
        MeshRenderer[] meshes = gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (var mesh in meshes)
        {
            if(mesh==null)
            continue;

            for (int i = 0; i < mesh.materials.Length; i++)
            {
                Material mat = mesh.materials[i];
                if (mat != null)
                {
                    if ((mat.shader).name == WEAPON_SHADER_NAME)
                    {
                        // Example: renderer "Hull", slot 1 gives the key "Hull_1". When renderers
                        // share a name and slot, only the first material is kept.
                        string name = mesh.gameObject.name + "_" + i;
                        if (!Materials.ContainsKey(name))
                            Materials.Add(name, mat);
                    }
                }
            }
        }
    }

    void Awake()
    {
        // The list is built once. A Camouflage assigned before Awake finds no materials and
        // changes nothing.
        if (Materials.Count==0)
        {
           GenerateMaterialList();
        }
    }

    private void SetCamouflage(Camouflage camo)
    {
        if (Materials == null)return;
        
        foreach (var VARIABLE in Materials)
        {
            if (VARIABLE.Value == null) continue;
            VARIABLE.Value.SetTexture("_CamoTex", camo.Texture);
        }
    }
}
