/*
 * Moves the ship to the mouse position, clamped to a band near the bottom, and spawns a Bullet
 * prefab above it each time Space is pressed.
 */
using UnityEngine;

public class ship : MonoBehaviour 
{
    public GameObject Bullet;

    void Start() //초기화
    {
    }
	void Update () //업데이트 함수
    {
        Vector3 pos= Camera.main.ScreenToWorldPoint(Input.mousePosition); //마우스 위치 가져오기
        transform.position = new Vector3(pos.x,pos.y,1.0f); //플레이어를 마우스 위치로
        // The clamp rewrites z to 0, replacing the 1.0 set above.
        CheckPlayerPosition();


        if (Input.GetKeyDown(KeyCode.Space)) //총알
        {
            // The bullet starts 0.6 above the ship's centre.
            Vector3 bulletPosition=gameObject.transform.position+new Vector3(0,0.6f,0); 

            Instantiate(Bullet, bulletPosition, gameObject.transform.rotation);
            
        }
    }
    void CheckPlayerPosition()
    {
        Vector3 pos = transform.position;
        float x=pos.x;
        float y=pos.y;

        if (x < -2.95f) //왼쪽 벽에 안나가게 하기
        {
            x = -2.95f;
        }
        if (x > 2.95f) //오른쪽 벽에 안나가게 하기
        {
            x = 2.95f;
        }






        // The y limits keep the ship between -3.99 and -2.5.
        if (y < -3.99f)
        {
            y = -3.99f;
        }
        if (y > -2.5f)
        {
            y = -2.5f;
        }

  

        transform.position = new Vector3(x, y, 0);
    }
}
