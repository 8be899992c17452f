/*
 * Places the footer banner and toolbars on screen at load. Awake moves the footer banner to the
 * bottom centre in world coordinates. It then finds a toolbar height, raised by the banner's
 * height when ads are enabled. It shifts the bottom toolbar's anchor and the top toolbar by that
 * height plus the saved ToolPos offset. BottomToolBarAnchor applies the same height directly to
 * the bottom toolbar and moves the words text anchor up by the screen height of WordsCharaFrame.
 */
using UnityEngine;

public class ToolBarManager : MonoBehaviour
{
    private GameObject FooterBannerBase;
    private GameObject BottomToolbar;
    private GameObject TopToolBar;
    private GameObject WordsText;
    private int BannerSize_x;
    private int BannerSize_Y;
    private Vector3 ToolBarPos;
    void Awake()
    {
        BottomToolbar = GameObject.Find("BottomToolbar"); TopToolBar = GameObject.Find("TopToolbar"); FooterBannerBase=GameObject.Find("FooterBannerBase"); WordsText=GameObject.Find("WordsText");
        // Screen point (width / 2, 0) is the bottom centre of the screen, changed to world space
        // by the main camera.
        Vector3 pos1= Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,0,0));
        FooterBannerBase.transform.position = new Vector3(pos1.x,pos1.y,FooterBannerBase.transform.position.z);
        
        // When adEnable is missing it defaults to 1, so ads count as enabled.
        if (PlayerPrefs.GetInt("adEnable", 1) == 0)//広告表示不可能の時
        {
            ToolBarPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, 0, 0));
        }
        else//広告表示可能の時
        {
            // The banner's untrimmed height times WebDpiRatio is used as a screen y, putting the
            // toolbar just above the banner.
            ToolBarPos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, FooterBannerBase.GetComponent<tk2dSprite>().GetUntrimmedBounds().size.y * PlayerPrefs.GetFloat("WebDpiRatio"), 0));
        }

        // The value is added to the anchor's existing pixel offset instead of replacing it.
        BottomToolbar.GetComponent<UIAnchor>().pixelOffset += Vector2.up * ( ToolBarPos.y + PlayerPrefs.GetInt("ToolPos"));
        
        Vector3 pos=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.5f,Screen.height,0));
        if (TopToolBar!=null)
        {
            TopToolBar.transform.position = new Vector3(0,pos.y+PlayerPrefs.GetInt("ToolPos"),TopToolBar.transform.position.z);
            
        } 
    }
    void BottomToolBarAnchor()
    {
        // Only y changes; x and z stay as they are.
        BottomToolbar.transform.position = new Vector3(BottomToolbar.transform.position.x, ToolBarPos.y + PlayerPrefs.GetInt("ToolPos"), BottomToolbar.transform.position.z);
        //会話文のアンカー修正
        if (WordsText != null)
        {
            Camera tkcam = GameObject.Find("tk2dCamera").camera;
            Vector3 pos = tkcam.WorldToScreenPoint(GameObject.Find("WordsCharaFrame").transform.position);
            // The offset increases on each call, by the frame's screen y as seen from tk2dCamera.
            WordsText.GetComponent<UIAnchor>().pixelOffset += Vector2.up * pos.y;
        }
        
    }
}
