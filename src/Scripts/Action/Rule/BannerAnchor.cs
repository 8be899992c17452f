/*
 * Moves this object vertically so it sits a toolbar's height from the top or bottom of the screen.
 * Start reads the stored "WebDpiRatio" and "ToolPos" preferences and turns them into a
 * screen-space row. It converts that row to world space through main_camera, and for NGUI maps it
 * again into ui_camera's space. Only the transform's y changes.
 */
using UnityEngine;

/// <summary>
/// バナー位置調整
/// </summary>
public class BannerAnchor : MonoBehaviour
{
    public enum Type
    {
        Sprite2D, NGUI
    };
    //! 適用するUIの種類
    public Type type;
    public enum Point
    { // ツールバー上下キー
        TopCenter, BottomCenter
    };
    public Point point;
    //! カメラ指定
    public Camera main_camera;
    public Camera ui_camera;

    void Start() {
        // バナー位置調整取得
        float web_to_device_pixel = PlayerPrefs.GetFloat("WebDpiRatio", 1.0f);
        
        // バナーサイズ取得し調整値取得
        float toolbar_height = (web_to_device_pixel <= 0.5f) ? 100 : 50*web_to_device_pixel;
        
        // viewport position
        Vector3 toolbar_pos = Vector3.zero;
        toolbar_pos.y = toolbar_height + PlayerPrefs.GetInt("ToolPos");
        
        // set world position
        Vector3 pos = Vector3.zero;
        switch(point)
        {
        case Point.TopCenter:
            // Screen y counts up from the bottom, so this measures the offset from the top
            // instead: with Screen.height 1280 and an offset of 100 it becomes 1180.
            toolbar_pos.y = Screen.height - toolbar_pos.y;
            pos = main_camera.ScreenToWorldPoint( toolbar_pos );
            break;
        case Point.BottomCenter:
        default:
            pos = main_camera.ScreenToWorldPoint( toolbar_pos );
            break;
        }
        
        // 位置調整
        var position = transform.position;
        switch(type)
        {
        case Type.NGUI:
            // The round trip through screen space puts the same screen row into ui_camera's world,
            // whose coordinates can differ from main_camera's.
            var uiPos = main_camera.WorldToScreenPoint( pos );
            position.y = ui_camera.ScreenToWorldPoint( uiPos ).y;
            break;
        case Type.Sprite2D:
        default:
            position.y = pos.y;
            break;
        }
        transform.position = position;
    }
}
