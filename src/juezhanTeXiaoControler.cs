/*
 * Loops two scale effects until destroyed. hongquan grows to scale 10 over 0.5 s while
 * hongquanSprite fades to alpha 0. When that tween finishes, caiquan grows to scale 10 over 0.2 s,
 * and its finish starts hongquan again. StartTexiao stores the starting scales that each step
 * resets to.
 */
using UnityEngine;

public class juezhanTeXiaoControler : MonoBehaviour {
    public GameObject hongquan;
    public GameObject caiquan;
    public GameObject hongquanSprite;

    private Vector3 primeHongquanScale = Vector3.zero;
    private Vector3 primeCaiquanScale = Vector3.zero;
    private float alpha = 1f;

    void Start()
    {

    }

    public void StartTexiao()
    {
        gameObject.SetActive(true);
        // Captured before the first tween, so each cycle restarts from these scales rather than
        // from 10.
        primeHongquanScale = hongquan.transform.localScale;
        primeCaiquanScale = caiquan.transform.localScale;
        startTheLoop();
    }

    private void startTheLoop() {
        // The enabled check happens once at the start; later cycles run from tween callbacks
        // without it.
        if (!enabled) return;
        hongquanTweener(null);
    }

    private void hongquanTweener(UITweener tweener) {
        hongquan.SetActive(true);
        caiquan.SetActive(false);
        hongquan.transform.localScale = primeHongquanScale;
        TweenScale tweenScale = TweenScale.Begin(hongquan, 0.5f, new Vector3(10, 10, 1));
        hongquanSprite.GetComponent<UISprite>().alpha = 1;
        TweenAlpha tweenAlpha = TweenAlpha.Begin(hongquanSprite, 0.5f, 0f);
        // Each step's finish callback starts the other step, which keeps the loop going with no
        // Update logic.
        tweenScale.onFinished = caiquanTeener;
    }

    private void caiquanTeener(UITweener tweener) {
        hongquan.SetActive(false);
        caiquan.SetActive(true);
        caiquan.transform.localScale = primeCaiquanScale;
        TweenScale tweenScale = TweenScale.Begin(caiquan, 0.2f, new Vector3(10, 10, 1));
        tweenScale.onFinished = hongquanTweener;
    }

    public void destoyTheTexiao() {
        Debug_our.LogError("开始 摧毁 texiao");
        // Destroying the whole game object is the only thing here that ends the effect.
        Destroy(this.gameObject);
    }

    void Update()
    {

    }
}
