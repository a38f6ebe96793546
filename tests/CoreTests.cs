/*
 * Checks the Android ad bridge through the stub's recorded calls, observer registration and
 * removal in the notification centre, the random-word generator by its GB2312 bytes, and a few
 * small UI components.
 */
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests : Host
{
    [Fact]
    public void AdsBridgeCallsTheAndroidHelper()
    {
        NativeClass.ShowBanner(BannerLocation.HOME);
        NativeClass.HideBanner((BannerLocation)1);
        NativeClass.ShowInterstitialAd();
        NativeClass.GameExit();

        // The call list is static, so the exact four-entry match relies on it starting empty. A
        // call with no arguments shows as its method name followed by a trailing space.
        Assert.All(AndroidJavaClass.calls, c => Assert.Equal("com.jni.CallbackHelper", c.className));
        Assert.Equal(new[] { "showBanner Home", "hideBanner default", "showInterstitialAd ", "gameExit " },
            AndroidJavaClass.calls.Select(c => c.method + " " + string.Join(",", c.args)));
    }

    [Fact]
    public void NotificationsReachTheHandlersOfTheirTypeUntilRemoved()
    {
        var x = Listen("X");
        var y = Listen("Y");
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent("X", this));
        // A new delegate over the same list's Add equals the one Listen registered, since
        // delegates compare by target and method. This removes x, so the second post reaches no
        // handler.
        NotificationCenter.GetInstance().RemoveObserver("X", new EventListenerDelegate(x.Add));
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent("X", this));
        Assert.Equal((1, 0), (x.Count, y.Count));

        // Clone shares the Params dictionary: setting Key on the copy shows up in the original.
        NotifyEvent clone = x[0].Clone();
        clone.Params["Key"] = 1;
        Assert.Equal(1, x[0].Params["Key"]);

        var output = new StringWriter();
        // Debug.Log writes to the console, so redirecting the console captures the logger's line.
        System.Console.SetOut(output);
        Ui("CustomMessageLogger", scene, typeof(CustomMessageLogger));
        Play();
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent("自定义消息", "button"));
        Assert.Contains("CustomMessageLogger: 自定义消息 [ button ]", output.ToString());
    }

    [Fact]
    public void RandomWordsComeFromGb2312Rows16To55()
    {
        string words = MyUtils.GenerateWords(200);
        byte[] bytes = Encoding.GetEncoding("gb2312").GetBytes(words);

        // Each of the 200 characters takes two bytes in GB2312, 400 in all. Every lead byte lies
        // in 176..215, which is 0xA0 plus rows 16..55.
        Assert.Equal((200, 400), (words.Length, bytes.Length));
        Assert.All(bytes.Where((b, i) => i % 2 == 0), b => Assert.InRange(b, 176, 215));
        Assert.Equal("", MyUtils.GenerateWords(0));
    }

    [Fact]
    public void SmallUiParts()
    {
        Toggle toggle = Ui<Toggle>("Toggle", scene, typeof(ToggleChild));
        toggle.graphic = Ui<Image>("Checkmark", toggle.gameObject);
        toggle.onValueChanged.AddListener(toggle.GetComponent<ToggleChild>().OnToggleValueChanged, toggle);
        PopUpInfo popUp = Ui<PopUpInfo>("PopUp", scene);
        Test test = Ui<Test>("Test", scene);
        test.prefab = Ui("Spawned", prefabs, typeof(AudioSource));
        test.prefab.transform.position = new Vector3(5, 5, 5);
        Spinner spinner = Ui<Spinner>("Spinner", scene);
        Play();

        toggle.isOn = true;
        Assert.True(toggle.graphic.gameObject.activeSelf);
        toggle.isOn = false;
        Assert.False(toggle.graphic.gameObject.activeSelf);
        popUp.Close();
        Assert.False(popUp.gameObject.activeSelf);
        test.Clicked();
        Assert.Equal(Vector3.zero, Object.FindObjectOfType<AudioSource>().transform.position);

        // The spinner turns by the same rotation each frame: Play's frame left it at one step, and
        // one more frame makes step times step.
        Quaternion step = spinner.transform.rotation;
        Engine.Frame();
        Assert.NotEqual(step, spinner.transform.rotation);
        Assert.Equal(step * step, spinner.transform.rotation);
    }
}
