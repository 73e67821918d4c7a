/*
 * Takes a fixed 5 HP per ApplyDamage call and destroys the object at zero or below, so HP 100
 * lasts 20 calls. When an Effect prefab is set, death spawns it for two seconds and sends
 * ObjectDestroyed to the object named Broadcaster.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour
{

    public AudioClip[] HitSound;
    public GameObject Effect;
    private int HPmax;
    public int HP = 100;
    private int damage = 5;

    public ParticleSystem OnFireParticle;

    void Start()
    {
        HPmax = HP;

    }

    public void ApplyDamage()
    {
        Debug.Log("In apply damage");
        HP -= damage;
        if (HP <= 0)
        {
            Dead();
        }
    }

    void Dead()
    {
        if (Effect)
        {
            var effect = Instantiate(Effect, transform.position, Quaternion.identity) as GameObject;
            GameObject.Find("Broadcaster").SendMessage("ObjectDestroyed");
            Destroy(effect, 2f);
            Destroy(this.gameObject);
				
		}
		Destroy (this.gameObject);
    }
}
