/*
 * Shows paychart help pages that are downloaded on demand instead of bundled. Opening resets to
 * page 0 and enters HelpPageInfoLoading. Update then polls the help JSON, builds one
 * OnDemandTexture per listed file, and streams the current page. When a page image arrives, its
 * pixels go into one shared Texture2D that is wrapped by a PhantomTexture and the payglass sprite.
 * The first image after opening also plays the open movement and sound. The static server address
 * must be set before construction, and any download error sends the player back to the game.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Foundation.Slot
{
    public class HydraOnDemandPaychart : HydraPaychart
    {
        /// <summary>
        /// Initalized makes Update return without running base.Update. PageLoaded and
        /// ClosingPaycharts run only base.Update.
        /// </summary>
        private enum StreamingPagechartState
        {
            Initalized,
            HelpPageInfoLoading,
            StreamingPage,
            PageLoaded,
            ClosingPaycharts,
        }

        /// <summary>
        /// Resolved through pathSettings. Its JSON lists the page files and the multRez value.
        /// </summary>
        private const string STREAMING_ASSET_HELPFILE = "HelpPage.json";

        /// <summary>
        /// Static, so it is shared by all instances. The constructor throws if it is null or empty.
        /// </summary>
        public static string CONFIG_StreamingAssetServer;
        private OnDemandPathSettings pathSettings;
        private OnDemandTextAsset helpPageInfo;
        private OnDemandTexture[] helpPageTextures;

        private StreamingPagechartState m_currentStreamingState;
        private StreamingPagechartState currentStreamingState
        {
            get
            {
                return m_currentStreamingState;
            }
            set
            {
                if (value != m_currentStreamingState)
                {
                    m_currentStreamingState = value;
                }
            }
        }
        private PhantomTexture spriteTexture;
        /// <summary>
        /// A single texture is reused for every page, so only the current page's pixels are held.
        /// It starts at 1x1, and UnloadStreamingAssets shrinks it back to 1x1.
        /// </summary>
        private Texture2D streamingTargetTexture;
        /// <summary>
        /// Set by HandleOpenPaycharts and cleared once the first page image is shown, so the open
        /// effects run once per opening.
        /// </summary>
        private bool isOpening;

        public HydraOnDemandPaychart(string gameFolderName)
        {
            // Names containing a space, for example "Sample Game", are rejected just like empty
            // ones.
            if (String.IsNullOrEmpty(gameFolderName) || gameFolderName.Contains(" "))
            {
                throw new NullReferenceException("You must provide a proper GameFolderName IE: SampleGame");
            }

            if (String.IsNullOrEmpty(CONFIG_StreamingAssetServer))
            {
                throw new System.NullReferenceException("CONFIG_StreamingAssetServer was not Set! Clients must set this variable before launching a game");
            }

            pathSettings = new OnDemandPathSettings(gameFolderName, CONFIG_StreamingAssetServer);

            helpPageInfo = new OnDemandTextAsset(STREAMING_ASSET_HELPFILE, pathSettings);
            helpPageInfo.ClearCache();
            helpPageInfo.OnErrorEvent += new OnDemandAsset.OnDemandError(HandleonErrorEvent);

            streamingTargetTexture = new Texture2D(1, 1, TextureFormat.RGB565, false);
            streamingTargetTexture.filterMode = FilterMode.Trilinear;
            currentStreamingState = StreamingPagechartState.Initalized;
        }

        protected override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            // CLOSE_PAYCHARTS unloads the help info and shrinks the shared texture.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, UnloadStreamingAssets);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            // The shared texture is destroyed here, so this call is the teardown point for the
            // instance.
            GameObject.Destroy(streamingTargetTexture);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLOSE_PAYCHARTS, UnloadStreamingAssets);
        }

        private void HandleonErrorEvent(IOnDemandAsset asset, OnDemandErrorCodes errorCode, string errorMessage)
        {
            // The player is sent back to the game before the error is reported. Page errors use
            // the zero-based index, while download-begin labels use index + 1.
            SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassReturnToGameExternal());
            string referenceName;
            if (asset == helpPageInfo)
            {
                referenceName = "Error Loading Help Page Info";
            }
            else
            {
                referenceName = "Error Loading Help Page " + m_iCurrentPaychartIndex;
            }
            SlotEventDispatcher.Broadcast(OnDemandPaychartEvent.CreateError(asset, errorCode, referenceName));
        }

        protected override void HandleOpenPaycharts(SlotEvent e)
        {
            // Every opening restarts at the first page. The page textures built during an earlier
            // opening are kept.
            m_iCurrentPaychartIndex = 0;
            currentStreamingState = StreamingPagechartState.HelpPageInfoLoading;
            isOpening = true;
        }

        protected override void HandleNextButton(ButtonEvent e)
        {
            // Presses are ignored while the help info or a page is still loading. This keeps the
            // index fixed while HandleOnImageLoaded reads it.
            if (currentStreamingState == StreamingPagechartState.PageLoaded)
            {
                m_iCurrentPaychartIndex++;
                ChangePaychartPage();
            }
        }

        protected override void HandlePreviousButton(ButtonEvent e)
        {
            if (currentStreamingState == StreamingPagechartState.PageLoaded)
            {
                m_iCurrentPaychartIndex--;
                ChangePaychartPage();
            }
        }

        protected override void HandleReturnToGameButton(ButtonEvent e)
        {
            if (currentStreamingState != StreamingPagechartState.ClosingPaycharts)
            {
                // The textures may still be null if the charts close before the help info loads. A
                // page is unloaded only when it is in some state other than NotLoading.
                if (helpPageTextures != null && helpPageTextures.Length > m_iCurrentPaychartIndex && helpPageTextures[m_iCurrentPaychartIndex] != null && helpPageTextures[m_iCurrentPaychartIndex].GetCurrentState() != OnDemandState.NotLoading)
                {
                    helpPageTextures[m_iCurrentPaychartIndex].Unload();
                }
                currentStreamingState = StreamingPagechartState.ClosingPaycharts;
                HandlePageCloseMovement();
            }
        }

        public override void Update()
        {
            switch (currentStreamingState)
            {
                case StreamingPagechartState.Initalized:
                    {
                        return;
                    }
                case StreamingPagechartState.HelpPageInfoLoading:
                    {
                        UpdateHelpPageInfo();
                        break;
                    }
                case StreamingPagechartState.StreamingPage:
                    {
                        UpdateStreamingPage();
                        break;
                    }
            }
            base.Update();
        }

        private void UpdateHelpPageInfo()
        {
            helpPageInfo.Update();
            // A loaded help file leads straight to ChangePaychartPage, which normally switches to
            // StreamingPage. That means this branch usually runs once per opening.
            if (helpPageInfo.GetCurrentState() == OnDemandState.Loaded)
            {
                // The JSON is parsed and the textures are built only once per instance. Later
                // openings reuse them.
                if (helpPageTextures == null)
                {
                    OnDemandHelpPageDefinition helpPageDefinition = JsonUtility.FromJson<OnDemandHelpPageDefinition>(helpPageInfo.GetText());
                    SlotEventDispatcher.Broadcast(OnDemandPaychartEvent.CreateDownloadEnd(helpPageInfo));
                    helpPageTextures = new OnDemandTexture[helpPageDefinition.files.Length];
                    for (int a = 0; a < helpPageTextures.Length; a++)
                    {
                        OnDemandTexture streamingTexture = new OnDemandTexture(helpPageDefinition.files[a], pathSettings, helpPageDefinition.multRez);
                        streamingTexture.OnImageLoaded += HandleOnImageLoaded;
                        streamingTexture.OnErrorEvent += HandleonErrorEvent;
                        helpPageTextures[a] = streamingTexture;
                    }
                }
                // Wraps the index and starts streaming that page.
                ChangePaychartPage();
            }
            else if (helpPageInfo.ReadyToStart())
            {
                // Not yet loaded but ready to start, so the download is announced and begun.
                SlotEventDispatcher.Broadcast(OnDemandPaychartEvent.CreateDownloadBegin(helpPageInfo, "Downloading Help Page Info"));
                helpPageInfo.Load();
            }
        }

        private void UpdateStreamingPage()
        {
            // The index was already wrapped by ChangePaychartPage, so it is within bounds here.
            OnDemandTexture target = helpPageTextures[m_iCurrentPaychartIndex];
            target.Update();
            if (target.GetCurrentState() == OnDemandState.Loaded)
            {
                // Writes the backing field directly, which has the same effect as going through
                // the property.
                m_currentStreamingState = StreamingPagechartState.PageLoaded;
                // After this, only the shared streaming texture keeps the page's pixels.
                target.Unload();
            }
            else if (target.GetCurrentState() == OnDemandState.NotLoading || target.GetCurrentState() == OnDemandState.Cancelled)
            {
                // NotLoading or Cancelled restarts the download. The label is one-based, so index
                // 0 is shown as "Help Page 1".
                SlotEventDispatcher.Broadcast(OnDemandPaychartEvent.CreateDownloadBegin(target, "Downloading Help Page " + (m_iCurrentPaychartIndex + 1)));
                target.Load();
            }

        }

        private void HandleOnImageLoaded()
        {
            // Uses the current index rather than the texture that fired. This relies on the page
            // buttons being blocked while a page streams.
            LoadPhantomTexture(helpPageTextures[m_iCurrentPaychartIndex]);
            SlotEventDispatcher.Broadcast(OnDemandPaychartEvent.CreateDownloadEnd(helpPageTextures[m_iCurrentPaychartIndex]));
        }

        private void LoadPhantomTexture(OnDemandTexture targetPageTexture)
        {
            targetPageTexture.LoadIntoTexture(streamingTargetTexture);
            // The PhantomTexture and sprite are created only once. Later pages simply refill the
            // shared texture they wrap, and ResetUV runs for each page.
            if (spriteTexture == null)
            {
                spriteTexture = new PhantomTexture(streamingTargetTexture);
            }
            spriteTexture.ResetUV();
            if (pSprite_Payglass == null)
            {
                pSprite_Payglass = new PhantomSprite();
                pSprite_Payglass.CreateFromPhantomTexture(spriteTexture);
                pSprite_Payglass.SetDesiredDimensions(prPayglassDrawRect.w, prPayglassDrawRect.h);
            }
            if (isOpening)
            {
                HandlePageOpenMovement();
                SetPageOnExtraElements();
                PlayPaychartOpenSound();
                isOpening = false;
            }
        }

        protected override void ChangePaychartPage()
        {
            // With 3 pages, index 3 becomes 0. Index -1 gives -1 % 3 = -1 in C#, and adding 3
            // gives 2, so paging wraps both ways.
            m_iCurrentPaychartIndex = m_iCurrentPaychartIndex % helpPageTextures.Length;
            if (m_iCurrentPaychartIndex < 0)
            {
                m_iCurrentPaychartIndex += helpPageTextures.Length;
            }
            // While the chart is transitioning out, no new page download starts.
            if (ePaychartState != PAYCHART_STATE.TRANSITIONING_OUT)
            {
                currentStreamingState = StreamingPagechartState.StreamingPage;
            }
        }

        private void UnloadStreamingAssets(SlotEvent e = null)
        {
            if (helpPageInfo.GetCurrentState() == OnDemandState.Loaded)
            {
                helpPageInfo.Unload();
                // The shared texture is shrunk to 1x1 to drop page pixels, and Apply pushes that
                // change to the GPU copy.
                streamingTargetTexture.Resize(1, 1);
                streamingTargetTexture.Apply();
            }
        }
    }
}
