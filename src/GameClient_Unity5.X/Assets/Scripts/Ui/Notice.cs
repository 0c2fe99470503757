/*
 * Shows a text label that rises one local unit every frame and destroys its own object once its
 * lifetime runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Notice : MonoBehaviour
{
    private Text m_Label;
    private float m_fLifeTime = 1f;
    void Awake()
    {
        m_Label =  transform.FindChild("Text").GetComponent<Text>();
    }
    // Use this for initialization
    void Start()
    {
        // Replaces the field's 1-second default, so each notice lives about three seconds.
        m_fLifeTime = 3f;

    }

    // Update is called once per frame
    void Update()
    {
        m_fLifeTime -= Time.deltaTime;
        if (m_fLifeTime < 0)
        {
            Destroy(this.gameObject);
        }

        Vector3 pos = transform.localPosition;
        pos.y += 1;
        transform.localPosition = pos;
    }

    public void SetText(string str)
    {
        m_Label.text = str;
    }
}
