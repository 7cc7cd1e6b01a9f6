/*
 * Drives a swipeable strip of three mode slots. The drag handlers set a target position, Update
 * eases the strip toward it, and releasing or tapping snaps the target to a slot and sets moshi.
 * Update then refreshes the mode visuals every frame. Tapping the card of the slot the strip
 * already rests on loads that mode's scene. Start must run before the other methods, since they
 * all use the objects it looks up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Swipe strip for the three modes, with the slot width taken from the camera. Index moshi (0 to 2)
/// picks which background, marker and enlarged card Update shows.
/// </summary>
public class TD : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{

    RectTransform rt;
    /// <summary>
    /// pos holds the start position, and only its y is read later, to keep the strip on its
    /// starting row. targetpos is the point Update eases toward.
    /// </summary>
    Vector3 pos, targetpos;
    Vector3 globalmousepos;
    /// <summary>
    /// The grab point measured from the strip's position, so the strip keeps its place under the
    /// pointer instead of jumping its origin there.
    /// </summary>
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
    /// <summary>
    /// Slot spacing in pixels, with slot k centered at x = -juli * k.
    /// </summary>
    int juli;

    AudioSource dainji;
    /// <summary>
    /// Starts at 0, so mode 0 shows before any input. Update only handles 0, 1 and 2, so any other
    /// value leaves the last shown state on screen.
    /// </summary>
    int moshi;
    // Use this for initialization
    void Start()
    {
        dainji = transform.GetComponent<AudioSource>();
        // Integer division, e.g. a 1080 pixel wide camera gives juli = 540.
        juli = Camera.main.pixelWidth / 2;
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
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }

        // Covers 15% of the remaining gap each frame, so drags and snaps glide rather than jump.
        rt.position = Vector3.Lerp(rt.position, targetpos, 0.15f);
        if(moshi==0)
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
        else if(moshi==1)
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
        else if(moshi==2)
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
        // If the pointer misses the rect's plane, offset keeps its value from the previous drag.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalmousepos))
        {
            offset = globalmousepos - rt.position;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out globalmousepos))
        {
            targetpos = globalmousepos - offset;
            // Only x follows the pointer, and y is pinned to the starting row.
            targetpos.y = pos.y;
        }
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        int mubiao;
        Vector3 wei = rt.position;
        // A release past either end counts as a release on the end slot.
        wei.x = Mathf.Clamp(wei.x, -juli * 2, 0);
        // With juli = 540 and x = -900, 900 / 540 floors to slot 1, the remainder 360 exceeds 270,
        // so the strip snaps to slot 2. At x = -700 the remainder 160 keeps slot 1.
        mubiao = Mathf.FloorToInt(Mathf.Abs(wei.x) / juli);
        // Slot 2 is the last slot, so a release at x = -juli * 2 is never rounded past it.
        if (mubiao < 2)
        {
            if (Mathf.Abs(wei.x) % juli > juli / 2)
            {
                mubiao = mubiao + 1;
            }

        }
        moshi = mubiao;
        // Only x is snapped, and y is still pinned by OnDrag.
        targetpos.x = -juli * mubiao;
    }

    public void dianji(int i)
    {
        // The click sound plays on every tap, even when no scene loads.
        dainji.Play();
        targetpos.x = -juli * i;
        targetpos.y = pos.y;
        moshi = i;
        // A tap always selects and retargets first. The scene loads only if the strip already sits
        // within 10 units of that slot, so a tap on an off-center card centers it, and a second
        // tap after it settles opens scene 2, 3 or 4.
        if (i == 0 && Vector3.Distance(rt.position, new Vector3(0, targetpos.y, targetpos.z)) < 10)
        {
            SceneManager.LoadScene(2);
            dainji.Play();

        }
        if (i == 1 && Vector3.Distance(rt.position, new Vector3(-juli, targetpos.y, targetpos.z)) < 10)
        {
            SceneManager.LoadScene(3);
            dainji.Play();
        }
        if (i == 2 && Vector3.Distance(rt.position, new Vector3(-juli * 2, targetpos.y, targetpos.z)) < 10)
        {
            SceneManager.LoadScene(4);
            dainji.Play();
        }
    }
}
