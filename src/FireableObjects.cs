using UnityEngine;

/// <summary>
/// Something that can be shot: it loses health to damage and its object is destroyed at none left,
/// unless it is invincible. A vehicle at none left is dead and stays.
/// </summary>
public class FireableObjects : MonoBehaviour
{
    public float _health = 100f;
    public bool Invincible;

    public void ApplyDamage(float damage)
    {
        if (Invincible || _health <= 0f)
        {
            return;
        }

        _health -= damage;
        if (_health <= 0f)
        {
            VehShip vehicle = GetComponent<VehShip>();
            if (vehicle != null)
            {
                vehicle._isDead = true;
                return;
            }
            Destroy(gameObject);
        }
    }
}
