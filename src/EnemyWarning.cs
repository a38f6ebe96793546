/*
 * Adds a trigger sphere of warningRadius in Awake and drives the joystick controller's WarningShow
 * flag. It is set on each physics step while an Enemy-tagged collider overlaps and cleared when
 * one leaves.
 */
using UnityEngine;

public class EnemyWarning : MonoBehaviour {
    private MyJoystickController mc;
    public float warningRadius = 10.0f;
    private SphereCollider sphereCollider;

    void Awake() {
        mc = UnitZ.Hud.mc;
        sphereCollider = gameObject.AddComponent<SphereCollider>();
        sphereCollider.isTrigger = true;
        sphereCollider.radius = warningRadius;
    }

    void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "Enemy") {
            mc.WarningShow = true;
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.tag == "Enemy") {
            mc.WarningShow = false;
        }
    }
}
