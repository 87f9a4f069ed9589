/*
 * Controls the runner player each frame. Update sets the time scale from the pause button's
 * texture and the death state, picks the shot prefab and shot count from isShield, starts the
 * death sequence once when health reaches zero, then calls PlayerUpdate, which animates, runs
 * change mode and reads touch and keyboard input for jumping, shooting and pausing. Trigger and
 * collision handlers change the static health and qi and start 20 second shield and change-mode
 * timers through Invoke. OnGUI draws one icon per point of health and qi, and Start resets both
 * statics for each new level.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class playerScript : MonoBehaviour
{
    public Texture[] playerRunTex;
    public Texture jumpTex;
    public Texture bloodTex;
    public Texture[] changeTex;
    public Texture qiTex;
    /// <summary>
    /// Fractional flipbook position shared by the run and change animations; rounding it picks the
    /// texture.
    /// </summary>
    private float frame;
    public float animationSpeed;
    public float jumpHeight = 22;
    public bool collided;
    private bool jump;
    private bool shoot;
    public GameObject greenBall;
    public GameObject shieldBall;
    private GameObject shootBall;
    private float lastShotTime;
    /// <summary>
    /// Level time of the last jump; touch jumps need 0.1 s since it, Space jumps 0.03 s.
    /// </summary>
    private float lastJumpTime;
    /// <summary>
    /// Jumps since landing; a jump is allowed while it is at most 2, so three in the air, and
    /// touching ground or leaving change mode resets it.
    /// </summary>
    private int jumpCount;
    public bool jumpAnimation;
    private bool death;
    [NonSerialized]
    public static int health = 3;
    [NonSerialized]
    public static int qi = 0;
    /// <summary>
    /// Keeps the death sequence from repeating on later frames while health stays at or below zero.
    /// </summary>
    private bool onlyOnce;
    public Transform arrowTransform;
    public GUITexture jumpGui;
    public GUITexture shootGui;
    public GUITexture pauseGui;
    public Texture jumpGlow;
    public Texture shootGlow;
    public Texture jumpNormal;
    public Texture shootNormal;
    public Texture pauseGlow;
    public Texture pauseNormal;
    public GameObject explosion;
    public bool isShield;
    public bool isChangeTex;
    public MeshRenderer sheildRender;
    public int numberOfShoots = 1;
    public GameObject hurtPrefab;

    public virtual void Start()
    {
        playerScript.health = 3;
        playerScript.qi = 0;
        // -1 is Unity's SleepTimeout.NeverSleep, keeping the device screen on during play.
        Screen.sleepTimeout = -1;
    }

    public virtual void Update()
    {

        // The pause button's texture doubles as the pause state: glow means running and normal
        // means paused. While running, time speeds up with level age, for example 1 + 400 / 800 =
        // 1.5 after 400 seconds, and after death it stays at 1 for the death timers.
        if (death && pauseGui.texture == pauseGlow)
            Time.timeScale = 1;
        else if (pauseGui.texture == pauseGlow)
            Time.timeScale = 1 + Time.timeSinceLevelLoad / 800;
        else if (pauseGui.texture == pauseNormal)
            Time.timeScale = 0;
        sheildRender.enabled = isShield;
        if (isShield)
        {
            shootBall = shieldBall;
            numberOfShoots = 3;
        }
        else
        {
            shootBall = greenBall;
            numberOfShoots = 1;
            sheildRender.transform.localScale = Vector3.zero;
        }
        if (health <= 0 && !onlyOnce)
        {
            onlyOnce = true;
            deathAnimation();
            // Invoke counts scaled time, which is why the scale is forced back to 1 below: the
            // collider goes off after 1 s and the scores scene loads after 2.8 s.
            Invoke("destroyCollider", 1);
            Invoke("restart", 2.8f);
            float z;
            Vector3 _transform = transform.position;
            z = -2.5f;
            Vector3 position = _transform;
            position.z = z;
            Vector3 newPosition = position;
            transform.position = newPosition;
            death = true;
            // The score is saved rounded under the key score before the scores scene loads.
            PlayerPrefs.SetInt("score", Mathf.RoundToInt(score.Score));
            Time.timeScale = 1;
        }
        if (health > 0)
        {
            this.PlayerUpdate();
        }
        else
        {
            // A dead player spins 3 degrees each frame, and PlayerUpdate still runs, so animation
            // and input continue during the death delay.
            transform.Rotate(0, 3, 0);
            this.PlayerUpdate();
        }
    }

    public virtual void PlayerUpdate()
    {
        // Below y 1.3 counts as running on the ground; higher shows the jump texture.
        if (transform.position.y < 1.3f)
        {
            playRun();
        }
        else
        {
            playJump();
        }
        // Change mode is skipped while paused, so the dash and the boss damage stop with time.
        if (isChangeTex && pauseGui.texture != pauseNormal)
        {
            playChange();
            isShield = false;
            // Runs 20% faster than the normal speed-up curve while in change mode, unless dead.
            if (!death)
                Time.timeScale = 1.2f * (1 + Time.timeSinceLevelLoad / 800);
            float x;
            Vector3 _transform = transform.position;
            // Per frame, not per second: the player slides right 0.05 units, stops at x 5.5 and is
            // held at y 2.
            x = transform.position.x + 0.05f;
            Vector3 position = _transform;
            position.x = x;
            Vector3 newPosition = position;
            transform.position = newPosition;
            if (transform.position.x >= 5.5f)
            {
                float x2;
                Vector3 _transform2 = transform.position;
                x2 = 5.5f;
                Vector3 clampedPosition = _transform2;
                clampedPosition.x = x2;
                Vector3 newClampedPosition = clampedPosition;
                transform.position = newClampedPosition;
            }
            float y;
            Vector3 _transform3 = transform.position;
            y = 2;
            Vector3 raisedPosition = _transform3;
            raisedPosition.y = y;
            Vector3 newRaisedPosition = raisedPosition;
            transform.position = newRaisedPosition;
            // Exact equality holds because the clamp above writes exactly 5.5; each frame there
            // takes 0.15 from the boss, so 20 frames remove 3.
            if (transform.position.x == 5.5f)
            {
                bossBee.health -= 0.15f;
            }
        }
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.touches[i];
                // Only the touch's Began phase acts, so holding a finger does not repeat jumps or
                // shots.
                if (jumpGui.HitTest(touch.position) && Input.touches[i].phase == TouchPhase.Began)
                {
                    jumpGui.texture = jumpGlow;
                    if (Time.timeSinceLevelLoad - lastJumpTime > 0.1f && transform.position.y < 3.6f && jumpCount <= 2)
                    {
                        rigidbody.AddForce(Vector3.up * jumpHeight);
                        lastJumpTime = Time.timeSinceLevelLoad;
                        jumpCount++;
                    }
                    else
                    {
                        // A refused jump drops the glow at once, so the button lights only for
                        // jumps that happen.
                        jumpGui.texture = jumpNormal;
                    }
                }
                else if (shootGui.HitTest(touch.position) && Input.touches[i].phase == TouchPhase.Began)
                {
                    float cooldown;
                    // Shielded shots have a longer 0.5 second cooldown.
                    if (isShield)
                    {
                        cooldown = 0.5f;
                    }
                    else
                    {
                        cooldown = 0.3f;
                    }
                    shootGui.texture = shootGlow;
                    if (Time.timeSinceLevelLoad - lastShotTime > cooldown)
                    {
                        // Shots fan out: ball j is aimed 3j degrees further round, then the arrow
                        // is turned back, so shielded volleys leave at 0, -3 and -6 degrees and
                        // the arrow keeps its heading.
                        for (int j = 0; j < numberOfShoots; j++)
                        {
                            arrowTransform.Rotate(0, -j * 3, 0);
                            GameObject ball = (GameObject)UnityEngine.Object.Instantiate(shootBall, arrowTransform.position, arrowTransform.rotation);
                            arrowTransform.Rotate(0, j * 3, 0);
                            UnityEngine.Object.Destroy(ball, 3);
                        }
                        audio.Play();
                        lastShotTime = Time.timeSinceLevelLoad;
                    }
                }
                else if (pauseGui.HitTest(touch.position) && Input.touches[i].phase == TouchPhase.Began && pauseGui.texture == pauseGlow)
                {
                    pauseGui.texture = pauseNormal;
                }
                else if (pauseGui.HitTest(touch.position) && Input.touches[i].phase == TouchPhase.Began && pauseGui.texture == pauseNormal)
                {
                    pauseGui.texture = pauseGlow;
                }
                else
                {
                    // A touch that matches none of the branches above, including a held touch on a
                    // button, returns both buttons to their normal textures.
                    jumpGui.texture = jumpNormal;
                    shootGui.texture = shootNormal;
                }
            }
        }

        // The keyboard path mirrors the touch jump with a shorter 0.03 s gap.
        if (Input.GetKeyDown(KeyCode.Space) && transform.position.y < 3.6f && jumpCount <= 2 && Time.timeSinceLevelLoad - lastJumpTime > 0.03f)
        {
            rigidbody.AddForce(Vector3.up * jumpHeight);
            jumpCount++;
            lastJumpTime = Time.timeSinceLevelLoad;
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            float cooldown;
            
            // Keyboard shots cool down in 0.1 s when unshielded, spread 6 degrees apart and play
            // the sound once per ball.
            if (isShield == true)
            {
                cooldown = 0.5f;
            }
            else
            {
                cooldown = 0.1f;
            }
            if (Time.timeSinceLevelLoad - lastShotTime > cooldown)
            {
                for (int k = 0; k < numberOfShoots; k++)
                {
                    arrowTransform.Rotate(0, -k * 6, 0);
                    UnityEngine.Object.Instantiate(shootBall, arrowTransform.position, arrowTransform.rotation);
                    arrowTransform.Rotate(0, k * 6, 0);
                    audio.Play();
                }
                lastShotTime = Time.timeSinceLevelLoad;
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenuMobile");
        }
    }

    public virtual void disableRun()
    {
        jumpAnimation = false;
    }

    public virtual void playRun()
    {
        transform.localScale = new Vector3(0.18f, 0.18f, 0.18f);
        // The wrap check runs before drawing, keeping the rounded index in range: with 6 textures,
        // frame 5.3 resets to 0, while 4.6 rounds to 5.
        if (frame > playerRunTex.Length - 1)
        {
            frame = 0f;
        }
        renderer.material.mainTexture = playerRunTex[Mathf.RoundToInt(frame)];
        frame += animationSpeed * Time.deltaTime;
    }

    public virtual void playJump()
    {
        transform.localScale = new Vector3(0.18f, 0.18f, 0.18f);
        renderer.material.mainTexture = jumpTex;
    }

    public virtual void playChange()
    {
        // Change mode draws at twice the run scale and advances frame before the wrap check, so
        // the index also stays within changeTex.
        transform.localScale = new Vector3(0.36f, 0.36f, 0.36f);
        frame += animationSpeed * Time.deltaTime;
        if (frame > changeTex.Length - 1)
        {
            frame = 0f;
        }
        renderer.material.mainTexture = changeTex[Mathf.RoundToInt(frame)];
    }

    public virtual void OnTriggerEnter(Collider incoming)
    {
        // Life pickups heal and add 10 points; the explosion can still use the pickup's position
        // because Destroy only takes effect after the current update loop.
        if (incoming.gameObject.tag == "life")
        {
            UnityEngine.Object.Destroy(incoming.gameObject);
            if (health <= 4)
            {
                health++;
            }
            UnityEngine.Object.Instantiate(explosion, incoming.transform.position, Quaternion.identity);
            score.Score += 10;
        }
        else if (incoming.gameObject.tag == "deathHole")
        {
            // Falling into a hole forces death on the next Update regardless of shield.
            health = -1;
        }
        else if (incoming.gameObject.tag == "enemy")
        {
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(incoming.gameObject);
            // The enemy is always destroyed, but shield or change mode blocks the health loss and
            // the hurt effect.
            if (!isShield && !isChangeTex)
            {
                health--;
                GameObject hurt = (GameObject)UnityEngine.Object.Instantiate(hurtPrefab);
                UnityEngine.Object.Destroy(hurt, 1);
                Debug.Log("hurtIs generated");
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // Caps height: above 3.9 the player snaps to 3.8, so stacked jumps cannot climb past it.
        if (transform.position.y > 3.9f)
        {
            float y;
            Vector3 _transform = transform.position;
            y = 3.8f;
            Vector3 position = _transform;
            position.y = y;
            Vector3 newPosition = position;
            transform.position = newPosition;
        }
    }

    public virtual void OnCollisionEnter(Collision incoming)
    {
        if (incoming.gameObject.tag == "enemy")
        {
            UnityEngine.Object.Instantiate(explosion, transform.position, transform.rotation);
            UnityEngine.Object.Destroy(incoming.gameObject);
            if (!isShield && !isChangeTex)
            {
                health--;
                GameObject hurt = (GameObject)UnityEngine.Object.Instantiate(hurtPrefab);
                UnityEngine.Object.Destroy(hurt, 1);
            }
        }
        else if (incoming.gameObject.tag == "changeTex")
        {
            UnityEngine.Object.Instantiate(explosion, incoming.transform.position, incoming.transform.rotation);
            UnityEngine.Object.Destroy(incoming.gameObject);
            score.Score += 10;
            // The third pickup starts change mode: qi goes 0 to 1 to 2, then the next pickup
            // resets it to 0 and turns change mode on for 20 s.
            if (qi <= 1)
            {
                qi++;
            }
            else
            {
                isChangeTex = true;
                // Cancelling first restarts the 20 s countdown instead of stacking timers, so a
                // repeat pickup extends the mode.
                CancelInvoke("changeOff");
                Invoke("changeOff", 20);
                qi = 0;
            }
        }
        else if (incoming.gameObject.tag == "shield")
        {
            isShield = true;
            CancelInvoke("shieldOff");
            Invoke("shieldOff", 20);
            UnityEngine.Object.Destroy(incoming.gameObject);
            score.Score += 30;
        }
        else if (incoming.gameObject.tag == "ground")
        {
            jumpCount = 0;
        }
    }

    public virtual void restart()
    {
        Application.LoadLevel("scores");
    }

    public virtual void destroyCollider()
    {
        collider.enabled = false;
    }

    public virtual void deathAnimation()
    {
        rigidbody.AddForce(Vector3.up * jumpHeight * 1.2f);
    }

    public virtual void shieldOff()
    {
        isShield = false;
    }

    public virtual void changeOff()
    {
        // Ending change mode drops the player back to x -0.2 at y 2 and restores the full jump
        // count.
        isChangeTex = false;
        float x;
        Vector3 _transform = transform.position;
        x = -0.2f;
        Vector3 position = _transform;
        position.x = x;
        Vector3 newPosition = position;
        transform.position = newPosition;
        float y;
        Vector3 _transform2 = transform.position;
        y = 2;
        Vector3 raisedPosition = _transform2;
        raisedPosition.y = y;
        Vector3 newRaisedPosition = raisedPosition;
        transform.position = newRaisedPosition;
        jumpCount = 0;
    }

    public virtual void OnGUI()
    {
        // Icon size is Screen.width / 7 / 2.5, for example 1280 / 7 = 182, giving about 73 px.
        // Hearts are laid right to left from the screen edge, and qi icons are shifted a further 2
        // * unit to the left.
        int unit = Screen.width / 7;
        for (int i = 1; i <= playerScript.health; i++)
        {
            Rect rect = new Rect(Screen.width - i * unit / 2.5f, Screen.height / 32, unit / 2.5f, unit / 2.5f);
            GUI.DrawTexture(rect, bloodTex, ScaleMode.StretchToFill, true, 10f);
        }
        for (int j = 1; j <= playerScript.qi; j++)
        {
            Rect rect = new Rect(Screen.width - j * unit / 2.5f - 2 * unit, Screen.height / 32, unit / 2.5f, unit / 2.5f);
            GUI.DrawTexture(rect, qiTex, ScaleMode.StretchToFill, true, 10f);
        }
    }

    public static void Main()
    {
    }
}
