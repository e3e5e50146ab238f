/*
 * Runs the rate-the-game popup: the player taps a star to pick a rating from 1 up to the number of
 * stars, then either closes it or rates. Start gathers the stars from starsRoot's children, and
 * each tap refills the first stars with the full texture. On Rate the panel is popped first, then
 * a rating of 1 to 3 opens a feedback email and any higher rating opens the game's store page,
 * each logged to analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel {

    //##PUBLIC VARRIABLES##

    public Texture emptyStar,fullStar;
    /// <summary>
    /// Filled in hierarchy order, so the first child is star 1.
    /// </summary>
    private List<GameObject> stars;
    public GameObject starsRoot;

    //##PRIVATE VARRIABLES##

    private string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
    /// <summary>
    /// Defaults to 1 so that pressing Rate without tapping a star takes the feedback email path.
    /// </summary>
    int currentStars = 1;

    //## BUILT-IN METHODS ##

    void Start()
    {
        stars = new List<GameObject>();
        foreach (Transform child in starsRoot.transform)
        {
            stars.Add(child.gameObject);   
        }
        currentStars = 1;
    }
    private void DisableAll()
    {
        foreach (GameObject star in stars)
        {
            star.GetComponent<UITexture>().mainTexture = emptyStar;
        }
    }
    /// <summary>
    /// Empties all stars, then fills stars 0 to count−1. For example, count 3 fills the first three
    /// stars and leaves the rest empty.
    /// </summary>
    private void Enable(int count)
    {
        DisableAll();
        for (int i = 0; i < count; i++)
        {
            stars[i].GetComponent<UITexture>().mainTexture = fullStar;
        }
    }

    //##PUBLIC METHODS##
    
    public void btnStarClicked(GameObject star)
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        // Each star's GameObject name must be its rating as a number: a non-number makes int.Parse
        // throw, and a name above the star count is out of range in Enable.
        int count = int.Parse(star.name);
        Enable(count);
        currentStars = count;
    }
    public void btnNotNow()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GoogleAnalytics.LogEvent("Feedback", "Not Now", "Button Clicked", 0);
        GameNavigationController.Instance.PopMenu();
        
    }
    public void btnRate()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        // Ratings 1 to 3 open the feedback email. Higher ratings, and 0, open the store page.
        if (currentStars <= 3 && currentStars > 0)
        {
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Email", 0);
            SendEmail();
        }
        else if (currentStars > 3 || currentStars == 0)
        {
            GoogleAnalytics.LogEvent("Feedback", "Rate", "Store", 0);
            Application.OpenURL(rateUsURL);
        }
    }
    //##PRIVATE METHODS##

    void SendEmail()
    {
        string emailId = "info@studio.example";
        string subject = MyEscapeURL("Deficiencies in " +Constants.GAME_NAME);
        string body = MyEscapeURL("Hello! Following is what I think can improve the game "+Constants.GAME_NAME+"\nSent from Android");
        // Opens the device's mail app with the subject and body already filled in, both
        // URL-escaped.
        Application.OpenURL("mailto:" + emailId + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
