/*
 * Spins the object endlessly about its local Y axis, one degree per 0.01 s step, and runs the
 * tween only while its renderer is visible.
 */
using UnityEngine;
using DG.Tweening;

public class Rotate : MonoBehaviour
{
    private Transform m_Transform;

    void Awake(){
        m_Transform = transform;
    }

	void Start () {
        m_Transform.DOLocalRotate(new Vector3(0, 1, 0), 0.01f, RotateMode.Fast).SetRelative().SetLoops(-1, LoopType.Incremental);
        if (!GetComponent<Renderer>().isVisible)
            m_Transform.DOPause();
    }

    void OnBecameVisible(){
        m_Transform.DOPlay();
    }

    void OnBecameInvisible(){
        m_Transform.DOPause();
    }
}
