using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Ads_Manager : MonoBehaviour
{

    public static Ads_Manager Instance;

    private AdPosition bannerSmallPosition;
    [SerializeField]
    private bool enableTestMode;

    private BannerView smallbannerView;
    private BannerView largebannerView;
    private InterstitialAd interstitial;

    
   private RewardBasedVideoAd rewardBasedVideo;

    // For Google Ads
    private string appID = "YOUR_ADMOB_APP_ID";
    private string bannerID = "YOUR_ADMOB_BANNER_ID";
    private AdPosition bannerLargePosition = AdPosition.TopLeft;
    private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string rewardedID = "YOUR_ADMOB_REWARDED_ID";
    private string unityAdID = "YOUR_UNITY_GAME_ID";

    bool SmallBannerOnceLoaded;
    bool LargeBannerOnceLoaded;
    bool isInternet;
    bool isAdInitialized = false;

    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    bool CheckInitialization()
    {
        if (isAdInitialized)
        {
            isAdInitialized = true;
            return isAdInitialized;
        }
        else
        {
            isAdInitialized = false;
            InitializeAds();
        }
        return false;

    }

    public bool IsInternetConnection()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
            isInternet = true;
        else
            isInternet = false;

        return isInternet;
    }

    // Use this for initialization
    void Start()
    {
        SmallBannerOnceLoaded = false;
        LargeBannerOnceLoaded = false;
        if (IsInternetConnection())
        {
            InitializeAds();
        }
        else
        {
            isAdInitialized = false;
        }

    }

    /// <summary>
    /// Initialize the ads
    /// </summary>
    private void InitializeAds()
    {
        isAdInitialized = true;
        if (enableTestMode)
        {
            bannerID = "ca-app-pub-3940256099942544/6300978111";
            interstitialID = "ca-app-pub-3940256099942544/1033173712";
            rewardedID = "ca-app-pub-3940256099942544/5224354917";
        }
        MobileAds.Initialize(appID);
        InitUnityAds();
        RequestBanner();
        RequestLargeBanner();
        RequestInterstitial();
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.LoadAd(CreateAdRequest(), rewardedID);
    }

    void SetFalse()
    {
    }

    // Returns an ad request.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    /// <summary>
    /// Request banner on top side of the screen
    /// </summary>
    private void RequestBanner()
    {
        if (smallbannerView == null)
        {
            smallbannerView = new BannerView(bannerID, AdSize.Banner, bannerSmallPosition);
            smallbannerView.OnAdLoaded += HandleAdLoaded;
            smallbannerView.OnAdLeavingApplication += HandleAdLeftApplication;
            smallbannerView.LoadAd(CreateAdRequest());
            smallbannerView.Hide();
        }
    }

    /// <summary>
    /// Request bigger size banner on top left side of screen
    /// </summary>
    private void RequestLargeBanner()
    {

        if (largebannerView == null)
        {
            largebannerView = new BannerView(bannerID, AdSize.MediumRectangle, bannerLargePosition);
            largebannerView.SetPosition(0, 40);
            largebannerView.OnAdLoaded += HandleLargeBannerAdLoaded;
            largebannerView.OnAdLeavingApplication += HandleLargeBannerAdLeftApplication;
            largebannerView.LoadAd(CreateAdRequest());
            largebannerView.Hide();
        }
    }

    /// <summary>
    /// Show smallar size banner
    /// </summary>
    public void ShowSmallAdmobBanner()
    {
        if (IsInternetConnection() && CheckInitialization())
        {
            if (SmallBannerOnceLoaded)
            {
                smallbannerView.Show();
            }
        }
    }

    /// <summary>
    /// Hide Small banner
    /// </summary>
    public void HideSmallAdmobBanner()
    {
        if (SmallBannerOnceLoaded && CheckInitialization())
        {
            smallbannerView.Hide();
        }
    }

    /// <summary>
    /// Show big banner on left top of the screen
    /// </summary>
    public void ShowLargeAdmobBanner()
    {
        if (IsInternetConnection() && CheckInitialization())
        {
            if (LargeBannerOnceLoaded)
                largebannerView.Show();
        }
    }

    /// <summary>
    /// Hide Large banner
    /// </summary>
    public void HideLargeAdmobBanner()
    {
        if (LargeBannerOnceLoaded && CheckInitialization())
        {
            largebannerView.Hide();
        }
    }

    /// <summary>
    /// Destroy small banner ads
    /// </summary>
    public void DestroySmallBanner()
    {
        if (smallbannerView != null)
            smallbannerView.Destroy();
    }

    /// <summary>
    /// Destroy big banner ads
    /// </summary>
    public void DestroyLargeBanner()
    {
        if (largebannerView != null)
            largebannerView.Destroy();
    }

    /// <summary>
    /// Request interstitial video ads
    /// </summary>
    private void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(interstitialID);
        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Create an empty ad request.
        interstitial.LoadAd(CreateAdRequest());
    }

    /// <summary>
    /// Show interstitial video ads
    /// </summary>
    public void ShowInterstitial()
    {
        if (IsInternetConnection() && CheckInitialization())
        {
            if (interstitial.IsLoaded())
            {
                interstitial.Show();
            }
        }
    }

    /// <summary>
    /// Show Rewarded video ads
    /// </summary>
    public void ShowRewardBasedVideo()
    {
        if (IsInternetConnection() && CheckInitialization() && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
    }


    /// <summary>
    /// For Small Banner Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        SmallBannerOnceLoaded = true;
       
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        smallbannerView.OnAdLoaded -= HandleAdLoaded;
        smallbannerView.OnAdFailedToLoad -= HandleAdFailedToLoad;
        smallbannerView.OnAdLeavingApplication -= HandleAdLeftApplication;
    }

    /// <summary>
    /// For Large Banner Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleLargeBannerAdLoaded(object sender, System.EventArgs args)
    {
        LargeBannerOnceLoaded = true;
    }

    public void HandleLargeBannerAdLeftApplication(object sender, System.EventArgs args)
    {
        largebannerView.OnAdLoaded -= HandleLargeBannerAdLoaded;
        largebannerView.OnAdLeavingApplication -= HandleLargeBannerAdLeftApplication;
    }
    
    /// <summary>
    /// For Interstitial handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        interstitial.OnAdLoaded -= HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad -= HandleInterstitialFailedToLoad;
        interstitial.OnAdClosed -= HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication -= HandleInterstitialLeftApplication;
        RequestInterstitial();
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        rewardBasedVideo.LoadAd(CreateAdRequest(), rewardedID);
    }

    /// <summary>
    /// Unity video ads
    /// </summary>
    public void InitUnityAds()
    {
        string gameId = null;
#if UNITY_IOS
        gameId = unityAdID;
#elif UNITY_ANDROID
        gameId = unityAdID;
#endif
        if (string.IsNullOrEmpty(gameId))
        {
            Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
            return;
        }

        if (!Advertisement.isSupported)
        {
            return;
        }

        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId, enableTestMode);
        }
        else
        {
            Debug.Log("Unity Ads is already initialized.");
        }
    }
    public void ShowUnityVideoAd()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }

    public void ShowUnityRewardedVideoAd()
    {
        // Define the options for the ad display.
        ShowOptions options = new ShowOptions();

        // Assign the ad finish callback to be invoked.
        options.resultCallback = HandleShowResult;

        // Show the rewarded video ad if it is ready.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", options);
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    public void Show_Unity()
    {
        ShowUnityVideoAd();
    }

    public void Show_Unity_Admob()
    {
        if (IsInternetConnection() && CheckInitialization())
        {
            if (Advertisement.IsReady("video"))
            {
                Advertisement.Show("video");
            }
            else
            {
                ShowInterstitial();
            }
        }
    }
}
