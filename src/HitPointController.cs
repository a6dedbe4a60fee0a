/*
 * Tracks a character's hit points, scales incoming damage by resistance, resizes a UI bar, plays a
 * hit sound and runs death once when HP drops below zero. Death branches by flags: bosses fade and
 * then load the final cutscene, linked enemy AI is told to die, players play a death animation and
 * lose their controllers, and other characters fade out and are destroyed. isDEAD keeps death from
 * running twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/*
*Ändrar hp i de olika karaktärerna
*/
public class HitPointController : MonoBehaviour
{

    public float hitPoints = 100f; // Hitpoints, inställda av instansen som är ifråga.
    public float damageResistance = 1f; // Delar inkommande skada
    public EnemyAI enemyAI; // Ser till om hp tillhör fienden
    public AudioClip dmgSound;
    private AudioSource audioSource;
    public RectTransform rect; // Hp-mätaren i UI:t
    private new Renderer renderer;
    public float fadeOutTime;
    public bool isPlayer; // Ger spelaren hp? Den håller koll på dödandet

    public Animator anim;
    public FirstPersonController fps;
    public CutsceneController cutsceneContr;
    public Cutscene cutscene;
    public bool boss;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Damage(float dmg) // Negativ skada ger healing
    {
        // Resistance divides damage, so 30 damage with resistance 2 removes 15 HP.
        hitPoints -= dmg / damageResistance;
        if (rect != null)
        {
            // Bar width equals HP, so 100 HP gives a 100-wide, 20-high bar.
            rect.sizeDelta = new Vector2(hitPoints, 20); // UI-helpers
        }
        if (audioSource != null)
        {
            if (gameObject.tag == "Player")
            {
                audioSource.PlayOneShot(dmgSound, 0.6f);
            }
            else
                audioSource.PlayOneShot(dmgSound);
        }
        // Strictly below zero, so landing exactly on 0 HP does not kill.
        if (hitPoints < 0 && !isDEAD)
        {
            StopAllCoroutines();
            // Set before Die so hits during the death sequence cannot start it again.
            isDEAD = true;
            Die();
        }
    }

    public bool isDEAD = false;

    public virtual void Die()
    {

        if (boss)
        {
            StartCoroutine(DieBoss());
        }

        if (enemyAI != null)
        {
            enemyAI.Die();
        }

        if (isPlayer)
        {
            if (anim != null)
            {
                anim.SetTrigger("Death");
                // Assumes the player also has a CapsuleCollider2D and Rigidbody2D whenever an
                // Animator is assigned.
                GetComponent<CapsuleCollider2D>().enabled = false;
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            }

            CharController cc;
            if (cc = GetComponent<CharController>())
            {
                cc.enabled = false;
            }
            if (fps)
            {
                fps.enabled = false;
            }
        }
        else
            StartCoroutine(FadeToDeath());
    }

    IEnumerator DieBoss()
    {
        StartCoroutine(FadeToDeath());
        // Lets the fade run for one second before the scene is replaced.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("FinalCutscene");
    }



    // Bra för VFX'et
   private IEnumerator FadeToDeath()
    {
        renderer = GetComponent<Renderer>();

        if (renderer == null)
        {
            Destroy(gameObject);
            yield break;
        }
        // Alpha drops by 1/fadeOutTime each frame, so fadeOutTime counts frames: 60 fades over
        // about 60 frames.
        for (float f = 1f; f >= 0f; f -= 1f / fadeOutTime)
        {
            Color c = renderer.material.color;
            c.a = f;
            renderer.material.color = c;
            yield return null; // Låter unity göra annat
        }
        // A boss object stays alive, since the scene load removes it.
        if (!boss)
        {
            Destroy(gameObject);
        }
    }
}
