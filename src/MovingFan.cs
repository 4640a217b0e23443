/*
 * Pushes objects upward by casting evenly spaced rays up from the top edge of the fan's box
 * collider each frame. A hit Player gets its vertical velocity set to fanSpeed, and a
 * SwingingPlatform gets three quarters of it. The middle ray's hit distance sets the particle
 * lifetime. The fan sound plays only while effects sound is on and time runs at exactly scale 1.
 */
using UnityEngine;

public class MovingFan : MonoBehaviour {
    public LayerMask layer; //layer to affect with the fan
    public float fanSpeed = 10.0f; // how much velocity should be applied on the object
    public int numberOfRays = 6; // where to place rays on collider
    public float height = 10.0f; // how much distance the fan should act
    Vector2 sizeOfCollider;
    Vector2 centerOfCollider;

    public ParticleSystem partSys;
    float particleRange;
    void Start() {
        BoxCollider2D b = GetComponent<BoxCollider2D>();
        // The width includes both this object's and its parent's x scale, so a parent transform
        // must exist.
        sizeOfCollider = new Vector2(b.size.x * transform.localScale.x * transform.parent.localScale.x, b.size.y);
        centerOfCollider = b.offset;
    }

    void Update() {
        if (PlayerPrefs.GetInt("SoundSfx") == 1 && Time.timeScale == 1){
            GetComponent<AudioSource>().enabled = true;
        }else{
            GetComponent<AudioSource>().enabled = false;
        }
        for (int i = 0; i < numberOfRays; i++) {
            // The rays span the top edge evenly: a width of 4 with 6 rays gives a spacing of 4/5 =
            // 0.8, running from 2 left of centre to 2 right.
            float posX = transform.position.x + centerOfCollider.x - sizeOfCollider.x * 0.5f + ((sizeOfCollider.x) / (numberOfRays - 1)) * i;
            float posY = transform.position.y + centerOfCollider.y + sizeOfCollider.y * 0.5f * transform.localScale.y;
            RaycastHit2D rh = Physics2D.Raycast(new Vector2(posX, posY), (Vector2.up), height, layer);
            if (rh) {
                Debug.DrawLine(new Vector3(posX, posY, transform.localPosition.z), rh.point);
                if (rh.collider.tag == "Player") {
                    // Only y is replaced, so the player keeps its horizontal movement while the
                    // fan acts on it.
                    rh.collider.GetComponent<Rigidbody2D>().velocity = new Vector2(rh.collider.GetComponent<Rigidbody2D>().velocity.x, fanSpeed);
                    Debug.DrawLine(new Vector3(posX, posY, transform.localPosition.z), rh.point);
                }
                if (rh.collider.tag == "SwingingPlatform") {
                    rh.collider.GetComponent<Rigidbody2D>().velocity = new Vector2(rh.collider.GetComponent<Rigidbody2D>().velocity.x, fanSpeed * 0.75f);
                    Debug.DrawLine(new Vector3(posX, posY, transform.localPosition.z), rh.point);
                }
                // With 6 rays the middle ray is index 3. Lifetime grows linearly with hit
                // distance, so a hit 5 above the edge gives about 2.04.
                if (i == (numberOfRays / 2)) {
                    partSys.startLifetime = ((rh.point.y - posY) * 0.17304417f) + 1.175934f;
                }
            }
        }
    }
}
