using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour, Enemy
{
    public SpriteRenderer spriteRenderer;
    public SpriteRenderer spriteRenderer2;
    public Animator explosion;
    public TextMesh textMesh;

    /// <summary>
    /// Places the bomb to the right and starts the countdown; each call starts another coroutine.
    /// </summary>
    public void Init()
    {
        transform.position = new Vector3(20f, -5.1f, 0f);
        spriteRenderer.gameObject.SetActive(true);
        explosion.Play("NotExplosion");
        spriteRenderer2.enabled = false;
        StartCoroutine(Explode());
    }

    void Update()
    {
        if (Game.game.gaming)
        {
            // Moves left at 10 units per second only while gaming is true, but the countdown keeps
            // running either way.
            transform.Translate(Vector3.left * Time.deltaTime * 10f);
        }
    }

    IEnumerator Explode()
    {
        for (var i = 0; i < 3; i++)
        {
            // Shows 3, then 2, then 1, one second apart.
            textMesh.text = (3 - i).ToString();
            yield return new WaitForSeconds(1);
        }
        textMesh.text = string.Empty;
        spriteRenderer.gameObject.SetActive(false);
        spriteRenderer2.enabled = true;
        // Layer -1 and time 0 restart the Explosion state from its start.
        explosion.Play("Explosion", -1, 0);
        SE.se.Play(Assets.assets.explodeSE);
        yield return new WaitForSeconds(1);
        // Removal waits one second after the blast.
        Game.game.DeleteEnemy(gameObject);
    }

}
