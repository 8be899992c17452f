/*
 * Routes each new touch to the stage, UI and button managers, and shakes the camera on request.
 * Start looks the managers up once. Update then passes whatever the pointer hits to each manager
 * in turn, trying a 3D ray first and a 2D point test only when the ray finds nothing. Overlapping
 * shakes share a saved camera position and a running count.
 */
using UnityEngine;
using System.Collections;

public class PlayerAction : Singleton<PlayerAction>
{
    private GameManager gameManager;//ゲームマネージャー参照用(ステージ外はなし)
    private BtnManager btnManager;//ボタンマネージャー参照用(ステージ外はなし)
    private UIManager uiManager;//UIマネージャー参照用
    private Vector3 shakeBasePosition;//揺らす前のカメラの位置
    private int shakeCount;//揺らしている数

    // Use this for initialization
    void Start()
    {
        // Only stage scenes have an object named GameManager, so elsewhere the field stays null
        // and touches skip CommonTouchAction.
        if (GameObject.Find("GameManager"))
        {
            gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        }
        btnManager = (BtnManager)FindObjectOfType(typeof(BtnManager));
        uiManager = Singleton<UIManager>.Instance;
    }

    // タップされたものを各マネージャーに渡す
    void Update()
    {
        // Only the first frame of the first touch counts, so a finger held down acts once.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            //防御壁が出てる間は何もしない
            if (btnManager != null && btnManager.isDefence)
            {
                return;
            }
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity))
            {
                if (gameManager != null)
                {
                    gameManager.CommonTouchAction(hit.transform);
                }
                uiManager.UIAction(hit.transform);
                if (btnManager != null)
                {
                    btnManager.TouchAction(hit.transform);
                }
            }
            else
            {
                // A zero direction makes this a point test at the world position under the
                // pointer.
                RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2D.collider != null)
                {
                    if (gameManager != null)
                    {
                        gameManager.CommonTouchAction2D(hit2D.collider.transform);
                    }
                    uiManager.UIAction2D(hit2D.collider.transform);
                    if (btnManager != null)
                    {
                        btnManager.TouchAction2D(hit2D.collider.transform);
                    }
                }
            }
        }
    }

    /// <summary>
    /// カメラを小さく揺らす
    /// </summary>
    public void SmallShakeEffect()
    {
        StartCoroutine(SmallShake());
    }

    private IEnumerator SmallShake()
    {
        Transform cameraTransform = Camera.main.transform;
        // Only the first of overlapping shakes records the rest position, so a later one never
        // saves an already shaken position.
        if (shakeCount++ == 0)
        {
            shakeBasePosition = cameraTransform.localPosition;
        }
        float time = 0f;
        while (time < 0.3f)
        {
            time += Time.deltaTime;
            // Each frame moves the camera up to 4 units on x and y away from the rest position,
            // for about 0.3 s of frame time.
            cameraTransform.localPosition = shakeBasePosition + new Vector3(Random.Range(-4f, 4f), Random.Range(-4f, 4f), 0f);
            yield return null;
        }
        // Only the last shake to finish puts the camera back, so an earlier one ending does not
        // cut short a shake still running.
        if (--shakeCount == 0)
        {
            cameraTransform.localPosition = shakeBasePosition;
        }
    }
}
