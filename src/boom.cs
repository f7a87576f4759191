using UnityEngine;

public class boom : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Destroys the effect when called by name, typically from an animation event.
    /// </summary>
    void AnimationEnd()
    {
        Destroy(this.gameObject);
    }
}
