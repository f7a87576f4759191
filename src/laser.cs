using UnityEngine;

public class laser : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Moves 0.2 units per frame, so bullet speed depends on frame rate.
        this.gameObject.transform.position += new Vector3(0, 0.2f, 0);


        CheckPosition();
    }
    void CheckPosition()
    {
        // Removes bullets past the top edge, just above the enemy spawn height of 5.
        if (transform.position.y > 5.4)
        {
            Destroy(this.gameObject);
        }

    
    }
}
