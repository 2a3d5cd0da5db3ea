/*
 * Builds a grid of live-stream panels when the scene starts. Start logs cid and looks up a scene
 * object, then runs the GetLive coroutine. GetLive posts a form to the live-list endpoint and
 * reads the reply as a JSON array. For each entry it makes a panel under this object, copying the
 * look of the child "LPanel", places it in rows of five, then downloads the entry's cover picture
 * before moving to the next entry.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using LitJson;
using System;
using DG.Tweening;
using System.IO;

public class GetLiveList : MonoBehaviour
{
    private Text mText;
    public Font customFont;

    /// <summary>
    /// Fixed-size arrays exposed to the Inspector.
    /// </summary>
    public int[] vid = new int[10];
    public string[] url = new string[64];

    /// <summary>
    /// Category id passed to GetLive; the Inspector value replaces 105.
    /// </summary>
    public int cid = 105;

    // Use this for initialization
    void Start()
    {
        Debug.Log(cid);

        // The result is only logged; nothing below depends on finding this object.
        GameObject m_obj =  GameObject.Find("/SF Scene Elements/UMGManager");
        if(m_obj == null){
            Debug.Log("obj111111");
        }else{
            Debug.Log("obj find111111111111");
        }

        StartCoroutine(GetLive(cid));
    }

    IEnumerator GetLive(int cid)
    {
        int[] vid1 = new int[10];
        WWWForm form = new WWWForm();
        form.AddField("id", "123");

        Debug.Log("http://dynamic.vrvideo.example/vrapp/dynamic.php?mod=live&ctl=live&act=getUnityLiveList&p=0&pcode=010110000&version=1.0&devid=");
        WWW w = new WWW("http://dynamic.vrvideo.example/vrapp/dynamic.php?mod=live&ctl=live&act=getUnityLiveList&p=0&pcode=010110000&version=1.0&devid=", form);
        // Polls once per frame until the request finishes instead of yielding the WWW directly.
        while (!w.isDone)
        {
            yield return new WaitForEndOfFrame();
        }

        // On failure no panels are built and the coroutine ends after showing the tip.
        if (w.error != null)
        {
            UIManager<VrManager>.Instance.ShowTip();
            Debug.LogError(w.error);
            yield break;
        }

        // The reply is indexed as an array below, so jd.Count is the number of entries.
        JsonData jd = JsonMapper.ToObject(w.text);

        Debug.Log("^^^^^^^^^^^^^^^^^^^^");
        Debug.Log(jd.Count);

        for (int i = 0; i < jd.Count; i++)
        {
            Debug.Log("$$$$$$$$$$ start for is:" + i);

            string pic = jd[i]["coverpic"].ToString();
            string vtitle = jd[i]["title"].ToString();
            string id = jd[i]["id"].ToString();
            // Int32.Parse throws on a non-numeric id, which ends the coroutine partway through the
            // list.
            vid1[i] = Int32.Parse(id);

            Debug.Log("(");
            Debug.Log(vtitle);
            Debug.Log(i);
            Debug.Log(pic);
            Debug.Log(")");

            GameObject panel = new GameObject("Live panel" + i);

            // Panels become children of this object, so their positions below are relative to it.
            panel.transform.parent = this.gameObject.transform;

            Image Pimage = panel.AddComponent<Image>();

            // The "LPanel" child is the template: each panel starts with its sprite and color
            // until a cover loads.
            Pimage.overrideSprite = this.gameObject.transform.FindChild("LPanel").GetComponent<Image>().overrideSprite;
            Pimage.color = this.gameObject.transform.FindChild("LPanel").GetComponent<Image>().color;

            Pimage.rectTransform.sizeDelta = new Vector2(160f, 272f);
            // Rows hold five panels 250 units apart: entry 3 sits at x 750, y -50, and entry 7 at
            // x (7-5)*250 = 500, y -400.
            if (i < 5)
            {
                Pimage.rectTransform.localPosition = new Vector3(250 * i, -50f, 0f);

            }
            else
            {
                Pimage.rectTransform.localPosition = new Vector3( (i-5) * 250, -400f, 0f);
            }
            // Anchors and pivot at the top-left corner make localPosition an offset from the
            // parent's top-left.
            Pimage.rectTransform.anchorMax = new Vector2(0, 1);
            Pimage.rectTransform.anchorMin = new Vector2(0, 1);
            Pimage.rectTransform.pivot = new Vector2(0f, 1f);
            Pimage.rectTransform.localScale = new Vector3(1f, 1f, 1f);
            Pimage.rectTransform.localRotation = Quaternion.Euler(0f, 0f, 0f);

            Debug.Log("!!!!!!!!!!!!i is: " + i);

            WWW www = new WWW(jd[i]["coverpic"].ToString());
            Debug.Log("############11111i is: " + i);

            Debug.Log("############222222i is: " + i);

            // Waits for this cover before the loop goes on, so panels appear and load one at a
            // time.
            yield return www;

            Debug.Log("############333333i is: " + i);

            if (string.IsNullOrEmpty(www.error))
            {
                Debug.Log("############4444444444444i is: " + i);

                // A header such as "image/png" splits into "image" and "png".
                string mymime = www.responseHeaders["CONTENT-TYPE"];
                string[] allmime = mymime.Split('/');

                // Non-image replies leave the template sprite in place.
                if (allmime[0] == "image")
                {
                    if (allmime[1].ToLower() == "png" || allmime[1].ToLower() == "jpeg" || allmime[1].ToLower() == "jpg")
                    {
                        Texture2D tex = www.texture;
                        Sprite sprite = null;
                        if (tex != null)
                        {
                            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                        }
                        if (sprite != null)
                        {
                            Pimage.overrideSprite = sprite;
                        }
                    }
                    else
                    {
                        // Other image subtypes, such as "image/gif", are also written to
                        // <persistentDataPath>/Resources/ as "video panel<i>.<subtype>" before the
                        // texture is tried.
                        string filename = "video panel" + i;
                        string dir = Application.persistentDataPath + "/Resources/";
                        if (!Directory.Exists(dir))
                        {
                            Directory.CreateDirectory(dir);
                        }
                        string path = dir + filename + "." + allmime[1];
                      
                        File.WriteAllBytes(path, www.bytes);
                        Texture2D tex = www.texture;
                        Sprite sprite = null;
                        if (tex != null)
                        {
                            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                        }
                        if (sprite != null)
                        {
                            Pimage.overrideSprite = sprite;
                        }
                    }
                }
            }
            else
            {
                // A failed download keeps the template sprite; the loop goes on to the next entry.
                Debug.Log("~~~~~~~~~~~~~~~~~~i is: " + i);
            }
            Debug.Log("@@@@@@@@@@@@@@@@@i is: " + i);
        }


        Debug.Log("!!!!!!!!!!!!end i is: ");

        // Runs once, after every entry has been handled.
        Resources.UnloadUnusedAssets();
    }

    // Update is called once per frame
    void Update()
    {

    }

}
