/*
 * Draws the gadget shop screen, where coins are spent on one of three power-ups, and then starts
 * the chosen level or goes back to the level menu. Coins are read from PlayerPrefs on Awake, and
 * purchases spend only a local copy. That copy is written back to PlayerMove.coin and PlayerPrefs
 * only when Play is pressed, so leaving through Back keeps no purchase cost. While a level is
 * loading, a fading icon is drawn.
 */
using UnityEngine;

[System.Serializable]
public class Gadget : MonoBehaviour
{
    [System.NonSerialized]
    public static int gadgets;
    
    public GUIStyle customGUIGun1;
    public GUIStyle customGUIGun2;
    public GUIStyle customGUICoat;
    public GUIStyle customGUIScore;
    public GUIStyle customGUIPlay;
    public GUIStyle customGUIBack;
    int localCoins;
    public Texture2D texLoading;
    public AsyncOperation async;
    public float prog;

    public virtual void Awake()
    {
        gadgets = 0;
        // Both the shared coin count and the local spending copy start from the saved value.
        localCoins = PlayerMove.coin = PlayerPrefs.GetInt("Coins");
        customGUIScore.normal.textColor = new Color(0.8f, 0.8f, 0.8f, 1);
    }
    public virtual void Start()
    {
        texLoading = (Texture2D)Resources.Load("Texture/BG'S/Loading Icon");
    }
    // Update is called once per frame
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        // The layout is written for a 1024x600 screen and is scaled to the real screen size.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3((Screen.width / 1024.0f), (Screen.height / 600.0f), 1)); 
        //Menu - PowerGun
        if(gadgets==1||gadgets==0){
            // Each of these buttons is shown while nothing is bought yet or while its own gadget
            // is the one bought, so the first purchase hides the other two. Buying the same gadget
            // again is allowed while coins last, and each purchase adds another 10 to powerOnTime.
            if (GUI.Button(new Rect(490, 150, 100, 50), "", customGUIGun1) && localCoins >= 500)
            {
                extras.ClickAudio();
                PlayerMove.powerOnTime += 10;
                PlayerMove.gunOn = true;
                gadgets = 1;
                localCoins -= 500;
            }
        }
        if(gadgets==2||gadgets==0){
            if (GUI.Button(new Rect(490, 320, 100, 50), "", customGUIGun2) && localCoins >= 1000)
            {
                extras.ClickAudio();
                PlayerMove.powerOnTime += 10;
                PlayerMove.gunOn = true;
                gadgets = 2;
                localCoins -= 1000;
            }
        }
        if(gadgets==3||gadgets==0){
            if (GUI.Button(new Rect(490, 470, 100, 50), "", customGUICoat) && localCoins >= 1500)
            {
                extras.ClickAudio();
                PlayerMove.powerOnTime += 10;
                PlayerMove.gunOn = true;
                gadgets = 3;
                localCoins -= 1500;
            }
        }
        if(GUI.Button(new Rect(730,420,240,100),"",customGUIPlay)){
            extras.ClickAudio();
            // The spent balance is committed and saved before the level named after
            // LevelMenu.index starts loading.
            PlayerMove.coin = localCoins;
            PlayerPrefs.SetInt("Coins",PlayerMove.coin);
            async = Application.LoadLevelAsync(LevelMenu.index.ToString());
        }
        if(GUI.Button(new Rect(10,10,100,60),"",customGUIBack))
        {
            extras.ClickAudio();
            async = Application.LoadLevelAsync("LevelMenu");
        }
        GUI.Label(new Rect(800, 50, 100, 50), "Score : " + localCoins.ToString(), customGUIScore);
        
        // Once loading starts, prog goes up by 0.02 for each OnGUI call and wraps at 3. Its
        // integer part picks one of three x positions (100, 400 or 700), and prog/3 sets the
        // alpha; for example, prog 1.5 draws at x 400 with alpha 0.5.
        if(async!=null)
        {
            prog = prog + 0.02f;
            prog %= 3;
            Color localColor = GUI.color;
            localColor.a = prog/3;
            GUI.color = localColor;
            GUI.DrawTexture(new Rect(100 + 300 * (Mathf.FloorToInt(prog)), 300, 200, 150), texLoading);
        }
    }
}
