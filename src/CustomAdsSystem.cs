/*
 * Hides an ad panel at startup, posts the app identifier to the hosting server and expects a reply
 * of three '%'-separated fields: icon path, description and click target. Once the reply parses, a
 * second coroutine downloads the icon from the same host and passes a sprite back through a
 * callback. That callback fills the UI and shows the panel only on success. The parsed fields are
 * shared state, so OnClickAds only has a target after GetInfo has parsed a reply.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CustomAdsSystem : MonoBehaviour
{
    public const string HostingURL = "http://www.game-hosting.example/oyunlar/dozeroyunu/";

    public GameObject SystemObject;
    public Image IconImage;
    public Text DescriptionText;

    private string IconPath = string.Empty;
    private string Description = string.Empty;
    private string TargetAppID = string.Empty;

    private void Awake()
    {
        // The panel stays hidden unless the whole fetch chain succeeds.
        SystemObject.SetActive(false);
    }
    void Start()
    {
        StartCoroutine(GetInfo());
    }

    IEnumerator GetInfo()
    {
        WWWForm form = new WWWForm();
        form.AddField("app_id", Application.identifier);
        using WWW www = new WWW(HostingURL, form);

        yield return www;

        // A transport error, an empty body, the literal "unknown" reply or a body with no '%' ends
        // the coroutine with the panel still hidden.
        if (www == null || !string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text) || www.text == "unknown" || !www.text.Contains("%"))
        {
            Debug.Log("HATA 1");
            yield break;
        }

        try
        {
            // For example, "icon.png%Play now%app" splits into three parts, but "a%b" yields two,
            // so the index at _parts[2] throws and the catch below handles it.
            string[] _parts = www.text.Split('%');

            // 1. Resimi Indir/Yukle
            IconPath = _parts[0].Trim();

            // 2. Metin
            Description = _parts[1].Trim();

            // 3. Tiklama Sonucu Acilacak Uygulama/Oyun
            TargetAppID = _parts[2].Trim();

            StartCoroutine(DownloadImage((bool IsSuccess, Sprite Icon) =>
            {
                if (IsSuccess && Icon != null)
                {
                    this.DescriptionText.text = Description;
                    this.IconImage.sprite = Icon;
                    this.SystemObject.SetActive(true);
                }
            }));
        }
        catch (Exception e)
        {
            Debug.Log("GetInfo [Try/Catch] : " + e.ToString());
            this.DescriptionText.text = Description;
        }

        yield break;
    }

    IEnumerator DownloadImage(Action<bool, Sprite> callback)
    {
        int resolution = 512;
        using WWW _www = new WWW(ToAscii(HostingURL + IconPath));
        // The starting size is not kept, because LoadImageIntoTexture resizes the texture to the
        // downloaded image.
        Texture2D _texture = new Texture2D(resolution, resolution, TextureFormat.ETC2_RGBA8, false);

        yield return _www;

        try
        {
            _www.LoadImageIntoTexture(_texture);

            if (_texture == null || !string.IsNullOrEmpty(_www.error))
            {
                Debug.Log("DownloadImage Error 1");
                callback(false, null);
                yield break;
            }

            // The sprite covers the whole loaded texture, with a centred pivot and 100 pixels per
            // unit.
            Sprite _sprite = Sprite.Create(_texture, new Rect(0, 0, _texture.width, _texture.height), new Vector2(0.5f, 0.5f), 100);
            callback(true, _sprite);
        }
        catch (Exception e)
        {

            Debug.Log("DownloadImage [Try/Catch] : " + e.ToString());
            callback(false, null);
        }
        yield break;
    }

    public void OnClickAds()
    {
        // TargetAppID stays empty until a reply has been parsed.
        Application.OpenURL(TargetAppID);
    }

    // Turkce karakterleri duzgun okumus olmak icin
    // Karakter convert asamasi gerekiyor
    private string ToAscii(string _input)
    {
        // The encoder's replacement fallback is an empty string, so any character that ASCII
        // cannot encode is dropped from the absolute URI.
        return System.Text.Encoding.ASCII.GetString(
        System.Text.Encoding.Convert(
        System.Text.Encoding.UTF8,
        System.Text.Encoding.GetEncoding(
        System.Text.Encoding.ASCII.EncodingName,
        new System.Text.EncoderReplacementFallback(string.Empty),
        new System.Text.DecoderExceptionFallback()),
        System.Text.Encoding.UTF8.GetBytes(new Uri(_input).AbsoluteUri)));
    }
}
