/*
 * A projectile aimed along the turret's rotation, launched by a single push, and removed on
 * hitting a wall or target. On a target it also notifies the turret.
 */
using UnityEngine;

public class zidan : MonoBehaviour
{
    GameObject pt;
    GameObject bz;
    // Use this for initialization
    void Start()
    {
        pt = GameObject.Find("paotai");
        bz = GameObject.FindWithTag("bazi");
        transform.rotation = pt.transform.rotation;
        // A one-time push along the local up axis that was just copied from the turret.
        transform.GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 500);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("wall"))
        {
            Destroy(gameObject);
        }
        if(other.CompareTag("bazi"))
        {
            // Sent before Destroy so the turret is notified.
            pt.SendMessage("fengshujia");
            transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            //交给另一个脚本，触碰到bazi，发送消息即调用另一个脚本中的方法fengshujia
            Destroy(gameObject);
        }
    }

}
