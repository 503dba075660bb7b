/*
 * Moves the selected plane when the pointer is pressed and dragged on this object, reading the
 * first touch when one exists and the mouse otherwise. The plane follows the pointer's world
 * position plus a kept offset, and each frame's pointer motion is amplified by
 * CacheGame.GetSpeedPlayer(), so the ship travels farther than the finger. The result is clamped
 * to a box inset from MainScene's screen anchors. All three callbacks do nothing while
 * gameStopping or playerStopMove is set; PlayerController sets playerStopMove during the fly-in,
 * the victory exit and game over.
 */
using SkyGameKit;
using UnityEngine;

/// <summary>
/// Drag steering. Moves planeUse_Trans, taken from planeUse on each press and release.
/// </summary>
public class PlayerMove : Singleton<PlayerMove>
{
    /// <summary>
    /// Bounds are computed once in Start: 0.21 units inside the left and right anchors, and 0.5
    /// units inside the top and bottom ones.
    /// </summary>
    private float posMaxMoveLeft;
    private float posMaxMoveRight;
    private float posMaxMoveTop;
    private float posMaxMoveBottom;

    public tk2dCamera tk2dCameraMain;
    private Camera cmr;
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject[] listPlanePrefab;
    [HideInInspector]
    public GameObject planeUse;
    private Transform planeUse_Trans;

    public float playerSpeed = 8.0f;

    /// <summary>
    /// Origi is in screen pixels, Step1 is the current world position, and Step2 is the previous
    /// frame's world position; each drag frame's motion is Step2 minus Step1.
    /// </summary>
    private Vector3 curScreenPointOrigi;
    private Vector3 curScreenPointStep1;
    private Vector3 curScreenPointStep2;

    private Vector3 posScreenChange;
    private Vector3 posChangePlayerBonus;
    private Vector3 newPositionPlayer;
    void Start()
    {
        cmr = tk2dCameraMain.GetComponent<Camera>();

        posMaxMoveLeft = Singleton<MainScene>.Instance.posAnchorLeft.localPosition.x + 0.21f;
        posMaxMoveRight = Singleton<MainScene>.Instance.posAnchorRight.localPosition.x - 0.21f;
        posMaxMoveTop = Singleton<MainScene>.Instance.posAnchorTop.localPosition.y - 0.5f;
        posMaxMoveBottom = Singleton<MainScene>.Instance.posAnchorBottom.localPosition.y + 0.5f;
    }
    void OnMouseDown()    {
        if (!Singleton<MainScene>.Instance.gameStopping && !Singleton<MainScene>.Instance.playerStopMove)
        {
            planeUse_Trans = planeUse.transform;
            screenPoint = cmr.WorldToScreenPoint(this.gameObject.transform.position);
            if (Input.touchCount > 0)
            {
                curScreenPointOrigi = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
            }
            else
            {
                curScreenPointOrigi = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            }

            // The offset keeps the grab point, so the plane does not jump to the pointer but keeps
            // its distance from where the press began.
            offset = planeUse_Trans.position - cmr.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            curScreenPointStep1 = cmr.ScreenToWorldPoint(curScreenPointOrigi);
            // Equal steps make the first drag frame's motion zero, so no speed bonus applies
            // before the pointer actually moves.
            curScreenPointStep2 = curScreenPointStep1;
        }


    }
    /// <summary>
    /// Releasing clears the offset, and the matching steps leave no leftover motion; the next press
    /// measures a fresh offset.
    /// </summary>
    void OnMouseUp()    {
        if (!Singleton<MainScene>.Instance.gameStopping && !Singleton<MainScene>.Instance.playerStopMove)
        {
            curScreenPointStep1 = curScreenPointStep2;
            offset = Vector3.zero;
            planeUse_Trans = planeUse.transform;
        }
    }
    void OnMouseDrag()    {
        if (!Singleton<MainScene>.Instance.gameStopping && !Singleton<MainScene>.Instance.playerStopMove)
        {
            if (Input.touchCount > 0)
            {
                curScreenPointOrigi = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0);
            }
            else
            {
                curScreenPointOrigi = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
            }
            curScreenPointStep1 = cmr.ScreenToWorldPoint(curScreenPointOrigi);
            posScreenChange = curScreenPointStep2 - curScreenPointStep1;    //khoang cach di chuyen tai hai thoi diem khac nhau on update

            // The new position is the pointer plus the offset plus this frame's motion scaled by
            // the speed factor. For example, offset 0, previous x 1.0, current x 1.5 and factor 2
            // give a motion of -0.5, a bonus of -1 and a new x of 1.5 + 0 + 1 = 2.5.
            posChangePlayerBonus = posScreenChange * CacheGame.GetSpeedPlayer();
            newPositionPlayer = curScreenPointStep1 + offset - posChangePlayerBonus;

            planeUse_Trans.position = newPositionPlayer;

            // The offset is re-measured from the moved plane, so the bonus distance carries into
            // later frames instead of snapping back.
            offset = planeUse_Trans.position - curScreenPointStep1;
          
            #region Dieu khien nhan vat khong ra khoi man hinh
            if (planeUse_Trans.position.z != 0)
            {
                planeUse_Trans.position = new Vector3(planeUse_Trans.position.x, planeUse_Trans.position.y, 0);
            }

            // Each axis is clamped on its own, so at a corner both x and y are pulled back.
            if (planeUse_Trans.position.y > posMaxMoveTop)
            {
                planeUse_Trans.position = new Vector3(planeUse_Trans.position.x, posMaxMoveTop, 0);
            }
            else if (planeUse_Trans.position.y < posMaxMoveBottom)
            {
                planeUse_Trans.position = new Vector3(planeUse_Trans.position.x, posMaxMoveBottom, 0);
            }
            if (planeUse_Trans.position.x > posMaxMoveRight)
            {
                planeUse_Trans.position = new Vector3(posMaxMoveRight, planeUse_Trans.position.y, 0);
            }
            else if (planeUse_Trans.position.x < posMaxMoveLeft)
            {
                planeUse_Trans.position = new Vector3(posMaxMoveLeft, planeUse_Trans.position.y, 0);
            }
            #endregion
            // This frame's world pointer becomes the previous one for the next drag frame.
            curScreenPointStep2 = curScreenPointStep1;

        }


    }
}
