using UnityEngine;
[RequireComponent(typeof(BoxCollider2D))]
public class rotationMechScript : MonoBehaviour {

    public float rotateSpeed = 10f;
    public bool canRotate{ get; set; }

    void Start()
    {
        this.GetComponent<BoxCollider2D>().isTrigger = true;
        if (transform.childCount < 2)
        {
            Debug.LogError("kai re 2 child add kar rotat karayla");
        }

        canRotate = true;
    }

    void Update()
    {
        //Rotate by a specific speed in each frame, this scipt will be added to all cog wheels(which are not moving
        //platfroms having their script in the parent component See the MovePlatform Script Or RotationOnEvent script.
        if (canRotate)
            this.transform.Rotate(new Vector3(0,0,rotateSpeed*Time.deltaTime));
    }
}
