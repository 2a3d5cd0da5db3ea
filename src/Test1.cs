/*
 * Draws two immediate-mode buttons on every GUI pass: one starts a coroutine that downloads a
 * picture and shows it in the assigned Image, the other sets the Animator bool "Play" on gobig.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
using System.IO;
using System;
using DG.Tweening;

public class Test1 : MonoBehaviour {
    public Image image;
    public GameObject gobig;
    int i=1;
    void OnGUI () 
    {
        if (GUILayout.Button ("       下载图片           ", GUILayout.Height(300), GUILayout.Width (200))) 
        {

            // Each click starts a new, independent download coroutine, so repeated clicks can
            // overlap.
            StartCoroutine (LoadHeadPicImage (image, "http://img.user.v1.cn/static/images/201703/13//201703132004386526.octet-stream"));

        }
         if (GUILayout.Button ("    动画系统     ", GUILayout.Height(300), GUILayout.Width (200))) 
        {
            // GetComponent returns null if gobig has no Animator, and this call then throws.
            gobig.GetComponent<Animator>().SetBool("Play",true);

        }

    }
   



    public IEnumerator LoadHeadPicImage (Image image, string _imageUrl)
    {
       
        WWW www = new WWW(_imageUrl);
        yield return www;
       
        // On a failed download nothing below runs and the Image keeps its current look.
        if (string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("XXXXXXXXXXXXXX");
            string header = www.responseHeaders["CONTENT-TYPE"];
            Debug.LogError("XXXXXXXXXXXXXX" + header);
            string[] type = header.Split('/');

            Texture2D texture = www.texture;
            Sprite sprite = null;

            if (texture != null)
            {
                // The rect spans the whole texture, so a 256x128 download gives a 256x128 sprite,
                // pivoted at its centre.
                sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }

            if (sprite != null)
            {
                image.overrideSprite = sprite;
            }
            // Opaque white leaves the sprite's own colours unchanged.
            image.color = new Color(1, 1, 1, 1);
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

}
