/*
 * Moves one lobby element through numbered progress levels by hiding and showing groups of images.
 * Each ElementProgressData pairs a level number with its images. Initialize tints every image with
 * the slot color and hides it. Each ProgressOneStep call hides the current level's group and
 * reveals the next one, either at once or with a DOTween fade. ResetProgress restores the base
 * sprite, returns to level zero and hides every group without animation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RENNOTIA.Client.F88
{
    public class F88ChangeableElementViewController : F88MonoBehaviour
    {
        [SerializeField]
        private int m_ID;
        [SerializeField]
        private int m_SlotID;
        [SerializeField]
        private Image m_BaseImage;
        [SerializeField]
        private Sprite m_BaseSprite;
        [SerializeField]
        private List<ElementProgressData> m_ProgressData;

        /// <summary>
        /// Level whose images are shown. 0 means no group is active and only the base sprite shows.
        /// </summary>
        private int m_CurrentProgressLevel;
        private int m_NextProgressLevel;

        private Color _color;

        #region public getters

        public int ID { get { return m_ID; } set { m_ID = value; } }
        public int SlotID { get { return m_SlotID; } set { m_SlotID = value; } }

        #endregion

        private void Awake()
        {
            if (m_BaseImage == null)
            {
                // Fails at load time, because every later method writes to this image or its
                // progress groups.
                throw new System.NullReferenceException("Base Image component can't be empty");
            }
            m_BaseImage.sprite = m_BaseSprite;
            m_CurrentProgressLevel = 0;
        }

        public void Initialize(Color color)
        {
            _color = color;
            setImages();
        }

        public void ResetProgress()
        {
            m_BaseImage.sprite = m_BaseSprite;
            m_CurrentProgressLevel = 0;

            resetAllProgressData();
        }

        public void ProgressOneStep(bool performAnimation)
        {
            m_NextProgressLevel = m_CurrentProgressLevel + 1;
            doProgressByLevel(m_CurrentProgressLevel, m_NextProgressLevel, performAnimation);
        }

        /// <summary>
        /// Copies the whole slot color, alpha included, to every image and hides it. Activate and
        /// Reset later overwrite only the alpha, so the RGB tint stays.
        /// </summary>
        private void setImages()
        {
            foreach (ElementProgressData data in m_ProgressData)
            {
                foreach (Image image in data.ProgressImagesList)
                {
                    image.color = _color;
                    image.gameObject.SetActive(false);
                }
            }
        }

        private void doProgressByLevel(int fromLevel, int toLevel, bool performAnimation = false)
        {
            // Steps past the last level are dropped. With 3 entries, levels 1 to 3 are reachable
            // and a fourth ProgressOneStep leaves the element at level 3. The code expects an
            // entry whose Level equals each toLevel up to Count.
            if (toLevel > m_ProgressData.Count) { return; }
            if (toLevel == fromLevel) { return; }

            // At level 0 no entry matches, so nothing is hidden and the first group is only
            // revealed.
            ElementProgressData finalState = m_ProgressData.FirstOrDefault(d => d.Level == fromLevel);
            if (finalState != null)
            {
                finalState.Reset(performAnimation);
            }

            ElementProgressData initialState = m_ProgressData.FirstOrDefault(d => d.Level == toLevel);
            initialState.Activate(performAnimation);

            // Trace: current 2, ProgressOneStep hides the level 2 images, shows the level 3 images
            // and stores 3.
            m_CurrentProgressLevel = toLevel;
        }

        private void resetAllProgressData()
        {
            foreach (ElementProgressData data in m_ProgressData)
            {
                data.Reset();
            }
        }
    }

    [System.Serializable]
    public class ElementProgressData
    {
        public List<Image> ProgressImagesList { get { return m_ProgressImagesList; } }
        public int Level { get { return m_Level; } }

        public const float TRANSITION_ANIMATION_DURATION = 1.5f;

        [SerializeField]
        private List<Image> m_ProgressImagesList;
        [SerializeField]
        private int m_Level;

        public void Activate(bool performAnimation = false)
        {
            foreach (Image image in m_ProgressImagesList)
            {
                if (performAnimation)
                {
                    // The object is activated before the fade so the tween is visible. The fade
                    // runs from the image's current alpha to 1.
                    image.gameObject.SetActive(true);
                    image.DOFade(1f, TRANSITION_ANIMATION_DURATION);
                }
                else
                {
                    Color oldVal = image.color;
                    image.color = new Color(oldVal.r, oldVal.g, oldVal.b, 1f);
                    image.gameObject.SetActive(true);
                }
            }
        }

        public void Reset(bool performAnimation = false)
        {
            foreach (Image img in m_ProgressImagesList)
            {
                if (performAnimation)
                {
                    // The object is deactivated only after the fade ends, so it stays visible
                    // while it fades out.
                    img.DOFade(0f, TRANSITION_ANIMATION_DURATION).OnStepComplete(() =>
                    {
                        img.gameObject.SetActive(false);
                    });
                }
                else
                {
                    Color oldVal = img.color;
                    img.color = new Color(oldVal.r, oldVal.g, oldVal.b, 0f);
                    img.gameObject.SetActive(false);
                }
            }
        }
    }
}
