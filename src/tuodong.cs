/*
 * Runs a three slot mode strip with a fixed 560 unit spacing. Drag handlers move a target that
 * Update eases toward, and a release or tap snaps it to a slot and sets moshi. Update then shows
 * that mode's background and san object and enlarges its ms marker. A tap on the slot the strip
 * already rests on loads that mode's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class tuodong : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    RectTransform rt;
    Vector3 pos, targetpos;
    Vector3 globalmousepos;
    Vector3 offset;

    GameObject bg1;
    GameObject bg2;
    GameObject bg3;
    RectTransform MS1;
    RectTransform MS2;
    RectTransform MS3;
    GameObject s1;
    GameObject s2;
    GameObject s3;
    public Sprite a1;
    public Sprite a2;
    AudioSource dainji;
    /// <summary>
    /// Selected slot, 0 at startup. Values other than 0 to 2 leave the last shown visuals in place.
    /// </summary>
    int moshi;
    // Use this for initialization
    void Start()
    {
        dainji = this.gameObject.GetComponent<AudioSource>();
        rt = this.gameObject.GetComponent<RectTransform>();
        pos = rt.position;
        targetpos = rt.position;
        bg1 = GameObject.Find("moshi1bg");
        bg2 = GameObject.Find("moshi2bg");
        bg3 = GameObject.Find("moshi3bg");
        MS1 = GameObject.Find("ms1").GetComponent<RectTransform>();
        MS2 = GameObject.Find("ms2").GetComponent<RectTransform>();
        MS3 = GameObject.Find("ms3").GetComponent<RectTransform>();
        s1 = GameObject.Find("san1");
        s2 = GameObject.Find("san2");
        s3 = GameObject.Find("san3");
    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown fires once per press, and only on Android builds, where Escape is reported
        // for the back button.
        if (Application.platform == RuntimePlatform.Android
            && Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }

        // Eases 15% of the remaining distance each frame.
        rt.position = Vector3.Lerp(rt.position, targetpos, 0.15f);
        if (moshi == 0)
        {
            bg1.SetActive(true);
            bg2.SetActive(false);
            bg3.SetActive(false);
            s1.SetActive(true);
            s2.SetActive(false);
            s3.SetActive(false);
            MS1.localScale = new Vector3(1f, 1f, 1f);
            MS2.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            MS3.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        }
        else if (moshi == 1)
        {
            bg1.SetActive(false);
            bg2.SetActive(true);
            bg3.SetActive(false);
            s1.SetActive(false);
            s2.SetActive(true);
            s3.SetActive(false);
            MS1.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            MS2.localScale = new Vector3(1f, 1f, 1f);
            MS3.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }
        else if (moshi == 2)
        {
            bg1.SetActive(false);
            bg2.SetActive(false);
            bg3.SetActive(true);
            s1.SetActive(false);
            s2.SetActive(false);
            s3.SetActive(true);
            MS1.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            MS2.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            MS3.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalmousepos))
        {
            // Keeps the grab point relative to the strip, so dragging doesn't snap its origin to
            // the pointer.
            offset = globalmousepos - rt.position;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalmousepos))
        {
            targetpos = globalmousepos - offset;
            // Locks the strip to its starting row, so only horizontal drags move it.
            targetpos.y = pos.y;
        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        int mubiao;
        Vector3 wei = rt.position;
        // A release beyond either end counts as a release on the end slot.
        wei.x = Mathf.Clamp(wei.x, -1120, 0);
        // For example, x = -800 gives floor(800 / 560) = 1 and remainder 240, which is not above
        // 280, so slot 1 is kept. At x = -900 the remainder 340 rounds up to slot 2.
        mubiao = Mathf.FloorToInt(Mathf.Abs(wei.x) / 560);
        // Slot 2 is the last slot, so no rounding up happens from there.
        if (mubiao<2)
        {
            if (Mathf.Abs(wei.x) % 560 > 280)
            {
                mubiao = mubiao + 1;
            }

        }
        moshi = mubiao;
        targetpos.x = -560 * mubiao;
    }

    public void dianji(int i)
    {
        targetpos.x = -560 * i;
        targetpos.y = pos.y;
        moshi = i;
        // The tap always retargets and selects. The scene loads only when the strip is already
        // within 100 units of the chosen slot. Otherwise the tap just slides the strip there, and
        // a later tap opens scene 2, 3 or 4.
        if (i == 0 && Vector3.Distance(rt.position, new Vector3(0, targetpos.y, targetpos.z)) < 100)
        {
            SceneManager.LoadScene(2);
            dainji.Play();

        }
        if (i == 1 && Vector3.Distance(rt.position, new Vector3(-560, targetpos.y, targetpos.z)) < 100)
        {
            SceneManager.LoadScene(3);
            dainji.Play();
        }
        if (i == 2 && Vector3.Distance(rt.position, new Vector3(-1120, targetpos.y, targetpos.z)) < 100)
        {
            SceneManager.LoadScene(4);
            dainji.Play();
        }
    }
}
