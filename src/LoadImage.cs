/*
 * Loads remote pictures into a list of UI Images. GetPhotos requests a JSON page whose data array
 * lists picture URLs and starts one DownLoad per entry, with the entry index picking the Image in
 * lstimage. DownLoad checks the response Content-Type and turns PNG or JPEG data straight into a
 * sprite, while other image subtypes are first saved under persistentDataPath. The static instance
 * is set in Start, so StartDownLoad and MyThread work only after that.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using System.Collections.Generic;
using System.IO;
using System;

public class LoadImage : MonoBehaviour
{
    WWW w;
    public static LoadImage instance;
    public Sprite a;//默认图片
    /// <summary>
    /// Page number for the next GetPhotos call; OnGUI increments it after each request.
    /// </summary>
    int page = 0;

    //存放图片控件上的对象img
    public List<Image> lstimage = new List<Image>();

    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void StartDownLoad(int i, string url)
    {
        StartCoroutine(DownLoad(i, url));
    }

    //协程进行图片的下载  
    IEnumerator DownLoad(int _i, string _imageUrl)
    {

        // _i must be below instance.lstimage.Count, or this throws before any request is made.
        Image image = instance.lstimage[_i].GetComponent<Image>();
        WWW www = new WWW(_imageUrl);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string mymime = www.responseHeaders["CONTENT-TYPE"];
            // A header such as image/png splits into image and png. Non-image types and failed
            // requests leave the Image unchanged.
            string[] allmime = mymime.Split('/');
            if (allmime[0] == "image")  //判断是否为图片  
            {
                if (allmime[1].ToLower() == "png" || allmime[1].ToLower() == "jpeg" || allmime[1].ToLower() == "jpg")
                {
                    //图片是JPG、PNG时的解决方法

                    Texture2D tempTex = www.texture;

                    Sprite s = null;
                    if (tempTex != null)
                    {
                        s = Sprite.Create(tempTex, new Rect(0, 0, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));

                    }
                    if (s != null)
                    {
                        image.overrideSprite = s;
                    }
                }
                else
                {
                    Debug.LogError("XXXXX  写入文件中");
                    // The saved file name combines a fixed prefix, the index and the MIME subtype
                    // as the extension; for example, index 3 with image/gif gives video
                    // panel3.gif.
                    string imgname = "video panel" + _i;
                    //文件目录，用来保存图片
                    string path = Application.persistentDataPath + "/Resources/";
                    if (!Directory.Exists(path))//判断文件目是否存在，不存在创建文件目录  
                    {
                        Directory.CreateDirectory(path);
                    }
                    string ext = allmime[1];
                    // An extension with characters not allowed in file names, or a full path that
                    // resolves outside the Resources folder, ends the coroutine without saving or
                    // showing the picture.
                    if (ext.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    {
                        yield break;
                    }
                    string newpath = path + imgname + "." + ext;//获取到图片保存的完整目录  
                    string baseFull = Path.GetFullPath(path);
                    if (!Path.GetFullPath(newpath).StartsWith(baseFull, StringComparison.Ordinal))
                    {
                        yield break;
                    }
                    File.WriteAllBytes(newpath, www.bytes);//把文件保存到制定的目录里  

                    Texture2D tempTex = www.texture;
                    Sprite s = null;
                    if (tempTex != null)
                    {
                        s = Sprite.Create(tempTex, new Rect(0, 0, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));

                    }
                    if (s != null)
                    {
                        image.overrideSprite = s;
                    }
                }
            }
        }
    }

    IEnumerator GetPhotos(int cid, int page)
    {
        WWWForm form = new WWWForm();
        form.AddField("id", "123");
        WWW w = new WWW("http://media.example/www/dynamic.php?mod=mob&ctl=videoList&act=getunity&category=38&vtype=hd&p=" + page + "&s=8&subcategoryid=" + cid + "&filterVip=0", form);
        Debug.LogError("XXXX" + w.url);
        while (!w.isDone)
        {
            yield return w;
        }
        if (w.error != null)
        {
            Debug.LogError(w.error + page + cid + "   " + w.url);
            yield break;
        }
        JsonData jd = JsonMapper.ToObject(w.text);//取出里面json格式的text 里面的参数是WWW提供的 
        // Each data item's pic URL goes to the Image with the same index, so the list needs at
        // least as many Images as the items returned.
        for (int i = 0; i < jd["data"].Count; i++)
        {
            StartCoroutine(DownLoad(i, jd["data"][i]["pic"].ToString()));
        }

    }
    void OnGUI()
    {
        if (GUI.Button(new Rect(500, 20, 200, 100), "开始加载图片"))//创建按钮控件  
        {
            //这个是一种简单的方法加载默认的图片  
            for (int i = 0; i < lstimage.Count; i++)
            {
                // Every Image shows the default sprite a until its download finishes.
                lstimage[i].overrideSprite = a;
            }
        
            StartCoroutine(GetPhotos(108, page));
            page++;
        
        }
    }

    /// <summary>
    /// Holds an index and a URL so the download can be started later through the static instance.
    /// </summary>
    public class MyThread
    {
        public int _i;
        public string _imageUrl;
        public MyThread(int i, string imageUrl)
        {
            _i = i;
            _imageUrl = imageUrl;
        }
        public void DownLoadImage()
        {
            LoadImage.instance.StartDownLoad(_i, _imageUrl);
        }
    }
}
