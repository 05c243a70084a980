/*
 * Loads one JSON string of ad and cross-promotion settings from Firebase Remote Config and pushes
 * the parsed values into the cross-promotion and ads managers. Awake registers the inspector JSON
 * as the Remote Config default, starts a 60-second status report and begins a fetch, whose status
 * is checked two seconds later. A Failure status refetches every 10 seconds and a Pending status
 * rechecks every second. Whichever of these comes first also parses the JSON Remote Config returns
 * at that point, once, so settings exist in the meantime. A Success status stores the remote JSON,
 * parses it again and sets firebaseInitSuccess, after which later checks do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Firebase.RemoteConfig;

public class FirebaseRemoteConfigManager : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector, then overwritten with the value read from Remote Config on Failure and
    /// Success; ParseJSON always reads this field.
    /// </summary>
    [SerializeField]
    private string defaultEconomyJSON;

    /// <summary>
    /// Set by whichever of the Failure or Pending branches runs first, so the fallback parse
    /// happens at most once in total.
    /// </summary>
    private bool firebaseInitFail;
    /// <summary>
    /// Once true, CheckFirebaseStatus ignores every queued retry and the 60-second report sends
    /// nothing.
    /// </summary>
    private bool firebaseInitSuccess;

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        //Configuracion por defecto remote config
        Dictionary<string, object> defaults = new Dictionary<string, object>();
        // The key must match the one read in CheckFirebaseStatus, or GetValue will not return this
        // default.
        defaults.Add("ConfigJSON", defaultEconomyJSON);
        // Set before any fetch so GetValue yields the inspector JSON while no remote value is
        // active.
        FirebaseRemoteConfig.SetDefaults(defaults);

        //Si hay algún problema lanzamos un evento tras un minuto informando del estado del remote config si no se ha recuperado
        StartCoroutine(SendRemoteConfigStatusEvent());

        GetFirebaseConfig();
    }

    /// <summary>
    /// Also the retry target invoked by name from the Failure branch. The fetch task is not
    /// awaited; its outcome is read later through LastFetchStatus.
    /// </summary>
    private void GetFirebaseConfig()
    {
        //Recuperar datos remoto
        FirebaseRemoteConfig.FetchAsync();

        //Comprobar que se haya recuperado el estado, cuando finalice lanzará un evento informando con el estado
        StartCoroutine(SetFirebaseValues());
    }

    /// <summary>
    /// Waits a fixed two seconds, activates whatever has been fetched, then checks the status.
    /// </summary>
    IEnumerator SetFirebaseValues()
    {
        yield return new WaitForSeconds(2.0f);

        FirebaseRemoteConfig.ActivateFetched();
        CheckFirebaseStatus();
    }

    // En caso de cualquier problema con el archivo remoto cargaremos los valores e variables locales cargadas del JSON por defecto
    void CheckFirebaseStatus()
    {
        if (!firebaseInitSuccess)
        {
            switch (FirebaseRemoteConfig.Info.LastFetchStatus)
            {
                case LastFetchStatus.Failure:
                    // After a failed fetch this is the previously activated value or the default
                    // from Init.
                    defaultEconomyJSON = FirebaseRemoteConfig.GetValue("ConfigJSON").StringValue;
                    Debug.LogError("FIREBASE_FAILURE: Error al acceder al archivo remoto de firebase, reintentando en 10 segundos");
                    // Each retry starts a new fetch plus a new two-second check, so the loop
                    // continues until a fetch succeeds.
                    Invoke("GetFirebaseConfig", 10.0f);

                    //Por si acaso ha fallado la config inicial loadeamos la local y la remota en cuanto falle o tarde mucho (v. 2021 IOS)
                    if (!firebaseInitFail)
                    {
                        Debug.LogError("FIREBASE_LOCAL: Cargamos JSON local al ser imposible conectar con firebase");
                        firebaseInitFail = true;
                        ParseJSON();
                    }
                    break;
                case LastFetchStatus.Pending:
                    Debug.LogWarning("FIREBASE_PENDING: Esta cargandose la configuracion remota");
                    // Only rechecks the status; no new fetch is started.
                    Invoke("CheckFirebaseStatus", 1.0f);

                    //Por si acaso ha fallado la config inicial loadeamos la local y la remota en cuanto falle o tarde mucho (v. 2021 IOS)
                    if (!firebaseInitFail)
                    {
                        firebaseInitFail = true;
                        Debug.LogWarning("FIREBASE_LOCAL: Cargamos JSON mientras firebase recupera archivo remoto");
                        ParseJSON();
                    }
                    break;
                case LastFetchStatus.Success:
                    // Activates what was fetched, which a check while Pending could not, and
                    // overwrites the bundled JSON so ParseJSON reads the remote values.
                    FirebaseRemoteConfig.ActivateFetched();
                    defaultEconomyJSON = FirebaseRemoteConfig.GetValue("ConfigJSON").StringValue;
                    Debug.Log("FIREBASE_SUCCESS: Configuración remota cargada con éxito, enviando evento con estado actual, cargando JSON remoto");
                    // On this path the status sent is always Success.
                    Firebase.Analytics.FirebaseAnalytics.LogEvent("remote_config_status", "status", FirebaseRemoteConfig.Info.LastFetchStatus.ToString());
                    firebaseInitSuccess = true;
                    // This second parse overwrites any values set by the earlier fallback parse.
                    ParseJSON();
                    break;
            }
        }
    }

    /// <summary>
    /// Runs once, 60 seconds after Init, and reports the current status only if no fetch has
    /// succeeded by then.
    /// </summary>
    IEnumerator SendRemoteConfigStatusEvent()
    {
        yield return new WaitForSeconds(60.0f);

        if (!firebaseInitSuccess)
        {
            Firebase.Analytics.FirebaseAnalytics.LogEvent("remote_config_status", "status", FirebaseRemoteConfig.Info.LastFetchStatus.ToString());
            Debug.LogError("FIREBASE_FAILURE, tras un minuto no se ha conseguido recuperar la configuracion remota, enviando evento con estado actual: " + FirebaseRemoteConfig.Info.LastFetchStatus.ToString());
        }
    }

    /// <summary>
    /// Each setting starts at a hard-coded default and is replaced only if its string parses; a
    /// failure is logged and keeps that default. For example, delay_regular_ads "12.5" gives 12.5,
    /// while "abc" keeps 10.
    /// </summary>
    private void ParseJSON()
    {
        //Parsear JSON
        RemoteConfigData firebaseConfigData = new RemoteConfigData();
        
        // If the JSON lacks simu_configure_info or the array is empty, every read of element 0
        // below throws, is caught, and keeps its default.
        try {JsonUtility.FromJsonOverwrite(defaultEconomyJSON, firebaseConfigData);}
        catch (System.Exception ex)
        {
            Debug.LogError("Formato de JSON incorrecto");
            Debug.LogException(ex, this);
        }
        
        #region crossPromo
        // Stays at None (-1) if promo_menu cannot be read, and that value is still passed to the
        // manager.
        int newPromoMenu = (int)Promo.None;
        try { newPromoMenu = int.Parse(firebaseConfigData.simu_configure_info[0].promo_menu); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro promo_menu");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_CrossPromotion>.instance.SetPromoMenuID(newPromoMenu);

        int newPromoPause = (int)Promo.None;
        try { newPromoPause = int.Parse(firebaseConfigData.simu_configure_info[0].promo_pause); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro promo_pause");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_CrossPromotion>.instance.SetPromoPauseID(newPromoPause);
        #endregion

        #region economy
        // Parsed with the invariant culture, so "12.5" gives 12.5 and a comma decimal such as
        // "12,5" throws and keeps 10.
        float newRegularAdsDelay = 10f;
        // One JSON serves every device, so floats are read with a dot in any phone language.
        try { newRegularAdsDelay = float.Parse(firebaseConfigData.simu_configure_info[0].delay_regular_ads, System.Globalization.CultureInfo.InvariantCulture); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro delay_regular_ads");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_Ads>.instance.data.regularAdsDelay = newRegularAdsDelay;

        // Falls back to 165 if delay_action_phase_ads cannot be parsed.
        float newActionPhaseAdsDelay = 165f;
        try { newActionPhaseAdsDelay = float.Parse(firebaseConfigData.simu_configure_info[0].delay_action_phase_ads, System.Globalization.CultureInfo.InvariantCulture); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro delay_action_phase_ads");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_Ads>.instance.data.actionPhaseDelay = newActionPhaseAdsDelay;

        // Fallbacks: 1 for mediation_consecutive_ads here, 3 for admob_consecutive_ads below.
        int newMediationConsecutiveAds = 1;
        try { newMediationConsecutiveAds = int.Parse(firebaseConfigData.simu_configure_info[0].mediation_consecutive_ads); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro mediation_consecutive_ads");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_Ads>.instance.data.mediationConsecutiveAds = newMediationConsecutiveAds;

        int newAdmobConsecutiveAds = 3;
        try { newAdmobConsecutiveAds = int.Parse(firebaseConfigData.simu_configure_info[0].admob_consecutive_ads); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro admob_consecutive_ads");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_Ads>.instance.data.admobConsecutiveAds = newAdmobConsecutiveAds;

        bool newMediationIsFirst = true;
        // bool.Parse accepts "true" or "false" in any letter case, but "1" or "yes" throws and
        // keeps true.
        try { newMediationIsFirst = bool.Parse(firebaseConfigData.simu_configure_info[0].mediation_is_first); }
        catch (System.Exception ex)
        {
            Debug.LogError("Error al parsear el parametro mediation_is_first");
            Debug.LogException(ex, this);
        }

        Singleton<Manager_Ads>.instance.data.mediationIsFirst = newMediationIsFirst;
        #endregion

        // Logs the values actually applied, fallbacks included.
        Debug.LogWarning("FIREBASE_JSON_PARSED -->  promoMenuID:" + newPromoMenu +
                                                    " promoPauseID:" + newPromoPause +
                                                    " regularAdsDelay:" + newRegularAdsDelay +
                                                    " actionPhaseAdsDelay:" + newActionPhaseAdsDelay +
                                                    " mediationConsecutiveAds:" + newMediationConsecutiveAds +
                                                    " admobConsecutiveAds:" + newAdmobConsecutiveAds +
                                                    " mediationIsFirst:" + newMediationIsFirst);
    }
}

/// <summary>
/// JsonUtility matches JSON keys to these public field names exactly, so the remote JSON must use
/// simu_configure_info.
/// </summary>
[System.Serializable]
public class RemoteConfigData
{
    public SimusConfig[] simu_configure_info;
}

/// <summary>
/// Every value is held as a string and converted in ParseJSON, so one bad value falls back alone
/// instead of failing the whole parse.
/// </summary>
[System.Serializable]
public class SimusConfig
{
    public string promo_pause;
    public string promo_menu;
    public string delay_regular_ads;
    public string delay_action_phase_ads;
    public string mediation_consecutive_ads;
    public string admob_consecutive_ads;
    public string mediation_is_first;
}
