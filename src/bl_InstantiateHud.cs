/*
 * Spawns one randomly chosen HUD prefab at a random offset around Point whenever Instantiate is
 * called.
 */
using UnityEngine;

public class bl_InstantiateHud : MonoBehaviour {

    public GameObject[] Hud;
    public Transform Point;

    public void Instantiate()
    {
    Vector3 Offset;
             // These are the integer overloads, so the upper bounds are exclusive: X and Z run
             // from -300 to 299, and Y from 1 to 299.
             float XPosition = Random.Range (-300,300);
             float YPosition = Random.Range (1, 300);
             float ZPosition = Random.Range (-300,300);
          
            Offset = new Vector3(XPosition,YPosition,ZPosition);
            // With an empty Hud array this yields 0, and the indexing below throws.
            int k = Random.Range(0, Hud.Length);
            Instantiate(Hud[k], (Point.position + Offset), Quaternion.identity);
           
    }


}
