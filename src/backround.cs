/*
 * Scrolls this object's texture, spawns an Emeny copy every half second while IsPlaying is true,
 * keeps the score text and switches the title, game-over and button objects. The static Instance
 * lets enemy scripts call AddScore and GameOver; GameStart sets IsPlaying and GameOver clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class backround : MonoBehaviour
{
    public float speed = 0.1f;
    public Renderer rend;
    public GameObject Emeny;
    public float time;
    public Text ScoreText;
    public int Score;
    public static backround Instance;
    public GameObject GameTitle;
    public GameObject ggg;
    public GameObject GameOverTitle;
    public GameObject TXT;
    public GameObject PlayButton;
    public GameObject RestartButton;
    public GameObject QuitButton;
    public bool IsPlaying;


    void Start()   //초기화
    {
        GameOverTitle.SetActive(false);

        Instance = this;

        ggg.SetActive(false);
        TXT.SetActive(false);

        RestartButton.SetActive(false);
        QuitButton.SetActive(false);

        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        // Mathf.Repeat wraps the offset into 0 to 1, so the texture loops; with speed 0.1 at 15
        // seconds the offset is 0.5.
        float offset = Mathf.Repeat(Time.time * speed, 1);
        rend.material.mainTextureOffset = new Vector2(0, offset);

        // The timer also runs while not playing, so the first spawn after GameStart can happen on
        // the next frame.
        time = time + Time.deltaTime;

        if (time > 0.5f && IsPlaying == true)
        {
            // The x range matches the ship's horizontal clamp, and y 5 is above the enemy's
            // removal line at -5.
            Vector3 pos = new Vector3(Random.Range(-2.95f, 2.95f), 5.0f, 0);
            Instantiate(Emeny, pos, transform.rotation);

            time = 0;
        }
    }
    public void AddScore()
    {
        Score += 10;
        ScoreText.text = "Score: " + Score;
    }

    public void GameStart()
    {
        IsPlaying = true;

        Cursor.visible = false;
        GameTitle.SetActive(false);
        ggg.SetActive(true);
        TXT.SetActive(true);
        PlayButton.SetActive(false);
    }
    public void GameOver()
    {
        RestartButton.SetActive(true);
        QuitButton.SetActive(true);

        IsPlaying = false;

        Cursor.visible = true;
        GameOverTitle.SetActive(true);

    }
    public void ResetGame() //게임 처음부터 다시하기
    {
        // Reloading the scene runs Start again, which restores Score and the start-screen UI.
        Application.LoadLevel(Application.loadedLevel); //현재 스테이지 다시 불러오기
    }
    public void QuitGame() //게임 종료하기
    {
        Application.Quit();
    }


}
