using UnityEngine;

// Destroy clone on trigger
public class RemoveFallingElements : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D abc)
	{
		if (abc.name == "Cloned") 
		{
			DestroyObject (abc.gameObject);
		}
	}
}
