/*
 * Android application object that sets up process-wide services at startup and exposes them
 * through static members. The constructor stores the instance and sets up the log factory and file
 * helper. OnCreate then refreshes the bundled indicator settings file when the app version
 * changes, configures the image loader, creates the quote hub client and the API client, and
 * starts API initialization, logging any failure. GetApiRequest depends on OnCreate having
 * assigned ApiClient, and initializes it again if that earlier attempt left it uninitialized.
 * Activities register through AddActivity so that ExitApp can finish the ones still alive.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using LogInterface;
using Microsoft.AspNet.SignalR.Client.Http;
using Xamarin.Android.Net;

using PortableCSharpLib.Hub;
using PortableCSharpLib.WebApi;
using PortableCSharpLib.WebApi.Common;
using PortableTechnicalAnalysis.Interface;
using Android.Util;
using System;
using System.Collections.Generic;
using System.Net.Http;
using TraderMobileDroid.Constant;
using TraderMobilePortableLib.Auth.Model;
using TraderMobileDroid.Model;
using LogAndroid;
using WebApiCommon.Interfaces;
using WebApiCommon.Models;

namespace TraderMobileDroid
{
  [Application(Label = "@string/ApplicationName")]
  public class App : Application
  {
    private const string APP_CONFIG_SP = "appConfig.sp";
    private const string KEY_VERSION_CODE = "versionCode";

    private static ILogger _logger = Logs.LogFactory.GetLogger<App>();

    public const string TAG = "Obneria.TraderMobile";

    private static IApiRequest ApiClient;

    /// <summary>
    /// Weak references keep this list from holding activities in memory. Entries are only added,
    /// and cleared targets are skipped when finishing.
    /// </summary>
    static IList<WeakReference<Android.App.Activity>> _activityList = new List<WeakReference<Android.App.Activity>>();

    static App Instance;

    private IFileOperation _fileOperation;

    public static IQuoteHubClient Hub { get; set; }

    public App(IntPtr handle, JniHandleOwnership ownerShip) : base(handle, ownerShip)
    {
      Instance = this;
      Logs.LogFactory = new NLogFactory();
      _fileOperation = FileOperationDroid.Instance(this);
    }

    /// <summary>
    /// If the startup init failed or has not finished, IsInited is false and init runs again with
    /// the same 15000 argument. Any exception reaches the caller instead of being logged.
    /// </summary>
    public static async System.Threading.Tasks.Task<IApiRequest> GetApiRequest()
    {
      if (!ApiClient.IsInited)
        await ApiClient.InitAsync(15000);

      return ApiClient;
    }

    /// <summary>
    /// Because this is async void, startup continues before InitAsync finishes, so early callers go
    /// through GetApiRequest.
    /// </summary>
    public override async void OnCreate()
    {
      base.OnCreate();

      // Subscribed first so that faulted tasks that are never awaited, including ones from later
      // startup steps, get logged.
      System.Threading.Tasks.TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

      SetupDefaultSettings();

      // The disk cache is 50 * 1024 * 1024 = 52,428,800 bytes.
      Com.Nostra13.Universalimageloader.Core.ImageLoaderConfiguration config = new Com.Nostra13.Universalimageloader.Core.ImageLoaderConfiguration.Builder(this)
                                                                            .DiskCacheSize(50 * 1024 * 1024)
                                                          .Build();
      Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance.Init(config);

      Hub = new QuoteHubClient(NetConstants.HUB_NAME, NetConstants.HUB_URL);

      HttpMessageHandler hmh = new AndroidClientHandler();

      // Tokens are persisted through the file token manager under "tokenstore", and requests go
      // through the Android client handler.
      ApiClient = new ApiRequest(NetConstants.APIREQUEST_IP_PORT, NetConstants.GET_API_URL, NetConstants.AUTH_URL, new FileTokenManager(FileOperationDroid.Instance(this), "tokenstore"), new HttpClientRequestBase(hmh));
      try
      {
        await ApiClient.InitAsync(15000);
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "ApiRequest init error");
      }
    }

    public override void OnTerminate()
    {
      base.OnTerminate();
    }

    public static void AddActivity(Android.App.Activity activity)
    {
      _activityList.Add(new WeakReference<Android.App.Activity>(activity));
    }

    public static void ExitApp()
    {
      FinishAllActivitys();
    }

    static void FinishAllActivitys()
    {
      foreach (var item in _activityList)
      {
        Android.App.Activity target = null;
        item.TryGetTarget(out target);
        if (target != null)
          target.Finish();
      }
    }

    void SetupDefaultSettings()
    {
      var appConfigSharedPreferences = GetSharedPreferences(APP_CONFIG_SP, FileCreationMode.Private);

      // The default of -1 does not match the installed version code, so the copy runs on first
      // launch and after any version change.
      var configFileVersion = appConfigSharedPreferences.GetInt(KEY_VERSION_CODE, -1);
      var currentVersion = PackageManager.GetPackageInfo(PackageName, 0).VersionCode;

      if (configFileVersion != currentVersion)
      {
        CopyToFile("indicator_args.json", "indicator_args.json");
        // The version is saved only after the copy returns, so a copy that throws is retried on
        // the next launch.
        appConfigSharedPreferences.Edit().PutInt(KEY_VERSION_CODE, currentVersion).Apply();
      }
    }

    void CopyToFile(string assertFileName, string fileName)
    {
      var assets = Resources.Assets.Open(assertFileName);
      // The directory string is joined without a separator, so it must already end with one.
      var path = _fileOperation.GetDataFileDirectory() + fileName;
      string content = null;

      using (var sr = new System.IO.StreamReader(assets, System.Text.Encoding.UTF8))
      {
        content = sr.ReadToEnd();
      }

      // FileMode.Create replaces any existing file, discarding earlier edits to the copied
      // settings.
      using (var sw = new System.IO.StreamWriter(new System.IO.FileStream(path, System.IO.FileMode.Create), System.Text.Encoding.UTF8))
      {
        sw.Write(content);
      }
    }

    private void TaskScheduler_UnobservedTaskException(object sender, System.Threading.Tasks.UnobservedTaskExceptionEventArgs e)
    {
      _logger.Fatal(e.Exception, "TaskScheduler.UnobserverdTaskException");
      // Marking the exception observed stops the runtime from escalating it after it has been
      // logged.
      e.SetObserved();
    }
  }
}
