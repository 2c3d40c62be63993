/*
 * Controls a dialog panel that opens through a static entry point and closes on Escape or Cancel.
 * It can also start an ad and add one skill point to the scene's SkillSystemPointsCollector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BE
{
    public class UISkillPointsGet : MonoBehaviour
    {
        public Image Dialog;
        static UISkillPointsGet instance;

        // Use this for initialization
        void Start()
        {
            // Show relies on this reference, so it works only after this component's Start has
            // run; if several exist, the most recent Start wins.
            instance = this;
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Hide();
            }
        }

        public void OnButtonOk()
        {
            Application.Quit();
        }

        public void OnButtonCancel()
        {
            gameObject.SetActive(false);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void _Show()
        {
            // Resetting the local position re-centres the panel under its parent each time it
            // opens.
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.SetActive(true);
        }

        public static void Show()
        {
            instance._Show();
        }

        /// <summary>
        /// Get skils free by ADS view
        /// </summary>
        public void ShowAds()
        {
            var ads = FindObjectOfType<AdsBehaviour>();
            if (ads != null)
            {
                if (ads.AnyCampingIsReady())
                {
                    // The point is added in the same call that starts the ad, and is skipped
                    // silently when no collector is in the scene.
                    ads.ShowAds(false, false);
                    var skillPoints = FindObjectOfType<SkillSystemPointsCollector>();
                    if (skillPoints != null)
                    {
                        skillPoints.SkillPoints++;
                    }
                }
                else
                {
                    Debug.LogError("Not ready campings..");
                }
            }
            else
            {
                Debug.LogError("No ads");
            }
        }
    }
}
