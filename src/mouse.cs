/*
 * Moves an enemy down and removes it below y -5. When it touches a collider tagged Ship or Bullet,
 * both objects are destroyed and an explosion is spawned. A Ship hit ends the game and a Bullet
 * hit adds score, both through backround.Instance.
 */
using UnityEngine;

public class mouse : MonoBehaviour {

    public GameObject explo;


    // Use this for initialization
    void Start () {

        
    }
	
	// Update is called once per frame
	void Update () {

        // The step is fixed per frame, so the fall speed depends on frame rate.
        this.gameObject.transform.position += new Vector3(0, -0.01f, 0);


        CheckPosition();
    }
    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.tag == "Ship" || col.tag == "Bullet")
        {
            Destroy(col.gameObject);
            Destroy(this.gameObject);

            // Destroy takes effect only after the current frame, so transform can still be read
            // here.
            Instantiate(explo, transform.position, transform.rotation);



            if (col.tag == "Ship")
            {    
                Instantiate(explo, col.gameObject.transform.position, col.gameObject.transform.rotation); //게임오버이펙트
                
                backround.Instance.GameOver();
            }

            if (col.tag == "Bullet")
            {
                backround.Instance.AddScore();
            }
        }
    }






    void CheckPosition()
    {
        if (transform.position.y < -5.0f)
        {
            Destroy(this.gameObject);
        }


    }
}
