/*
 * Collects touch-control input into values other code reads and into notifications. The stick and
 * touch callbacks store the move-stick and view-pad axes, and buttons set the Fire, Run and
 * OpenBag flags. The jump, bomb-switch and aim buttons call whatever actions are assigned. The
 * vehicle buttons post InCar and OutCar. The view pad's speed can switch between its inspector
 * values and a fixed aim speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyJoystickController : MonoBehaviour {
    public ETCTouchPad viewTouchPad;

    public GameObject InCarButton;
    public GameObject OutCarButton;

    public Toggle runToggleButton;

    private float _mj_Horizontal = 0.0f;
    private float _mj_Vertical = 0.0f;
    private float _vj_Horizontal = 0.0f;
    private float _vj_Vertical = 0.0f;
    private bool _fire = false;
    private bool _run = false;
    private bool _openBag = false;
    private bool _pick = false;
    private bool _warningShow = false;
    private bool _rounding = false;

    public System.Action<bool> JumpButtonDown;
    public System.Action ChangeBombButtonDown;
    public System.Action AimButtonDown;

    /// <summary>
    /// Fire is true only between fire-button down and up; OpenBag is only ever set true in this
    /// class, never cleared here.
    /// </summary>
    public bool Fire;
    public bool Run;
    public bool OpenBag;
    public bool Pick;

    public float MJ_Horizontal {
        get { return _mj_Horizontal; }
    }
    public float MJ_Vertical {
        get { return _mj_Vertical; }
    }
    public float VJ_Horizontal {
        get { return _vj_Horizontal; }
    }
    public float VJ_Vertical {
        get { return _vj_Vertical; }
    }
    public bool WarningShow {
        get { return _warningShow; }
        set { this._warningShow = value; }
    }

    private Vector2 normalAxisSpeed = Vector2.zero;
    private Vector2 aimAxisSpeed = new Vector2(3f, 3f);

    void Awake() {
        InCarButton.SetActive(false);
        OutCarButton.SetActive(false);
        if (viewTouchPad != null) {
            // The touch pad's inspector speeds are saved here so SetNormalSensitivity can restore
            // them after aiming. With no pad they stay zero, but every setter checks for the pad
            // first.
            normalAxisSpeed = new Vector2(viewTouchPad.axisX.speed, viewTouchPad.axisY.speed);
        }
    }

    void Update() {
    }

    public void SetNormalSensitivity() {
        if (viewTouchPad != null) {
            viewTouchPad.axisX.speed = normalAxisSpeed.x;
            viewTouchPad.axisY.speed = normalAxisSpeed.y;
        }
    }

    public void SetAimSensitivity() {
        if (viewTouchPad != null) {
            viewTouchPad.axisX.speed = aimAxisSpeed.x;
            viewTouchPad.axisY.speed = aimAxisSpeed.y;
        }
    }

    public void OnInCarButtonClicked() {
        NotifyEvent notifyEvent = new NotifyEvent("InCar", this);
        NotificationCenter.GetInstance().PostNotification(notifyEvent);
        InCarButton.SetActive(false);
        // Entering a vehicle swaps to the exit button. Leaving hides both, and the enter button
        // reappears only when ItemHitCheck reports a vehicle overlap again.
        OutCarButton.SetActive(true);
    }

    public void OnOutCarButtonClicked() {
        NotifyEvent notifyEvent = new NotifyEvent("OutCar", this);
        NotificationCenter.GetInstance().PostNotification(notifyEvent);
        InCarButton.SetActive(false);
        OutCarButton.SetActive(false);
    }

    public void OnTouchStart() {
        _rounding = true;
    }

    public void OnTouchUp() {
        // Lifting the finger zeroes the stored view axes.
        _vj_Horizontal = 0.0f;
        _vj_Vertical = 0.0f;
        _rounding = false;
    }


    public void OnMJMove(Vector2 v) {
        _mj_Horizontal = v.x;
        _mj_Vertical = v.y;
    }

    public void OnMJMoveEnd() {
        _mj_Horizontal = 0.0f;
        _mj_Vertical = 0.0f;
        // Releasing the move stick also ends running and turns the run toggle off.
        Run = false;
        if (runToggleButton) {
            runToggleButton.isOn = false;
        }
    }

    public void OnFireButtonDown() {
        Fire = true;
    }

    public void OnFireButtonUp() {
        Fire = false;
    }

    public void OnJumpButtonDown() {
        if (JumpButtonDown != null) {
            // The action gets true on press and false on release.
            JumpButtonDown(true);
        }
    }

    public void OnJumpButtonUp() {
        if (JumpButtonDown != null) {
            JumpButtonDown(false);
        }
    }

    public void OnRunToggleButtonChanged(Toggle toggle) {
        if (toggle.isOn) {
            Run = true;
            // Running forces the forward axis to full (1.0) with no stick input; switching it off
            // drops that axis to zero.
            _mj_Vertical = 1.0f;
        } else {
            Run = false;
            _mj_Vertical = 0.0f;
        }
    }

    public void OnBagButtonUp() {
        OpenBag = true;
    }

    public void OnChangeBombButtonDown() {
        if (ChangeBombButtonDown != null) {
            ChangeBombButtonDown();
        }
    }

    public void OnAimButtonDown() {
        if (AimButtonDown != null) {
            AimButtonDown();
        }
    }
}
