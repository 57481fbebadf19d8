/*
 * Data contract for one store: IDs, type and theme, sale settings, items, special-offer settings,
 * a timer and display texts. F88StoreManager splits Theme on '_' into a layout structure and a
 * skin, creates a countdown from SecondsLeft when IsTimerOn is set, and gives every item the
 * store's ShopKey before opening the store.
 */
using System;
using SimpleJSON;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Client.F88;
using RENNOTIA.Foundation;
using UnityEngine;
using Boomlagoon.JSON;
using SGS.Tools;
using RENNOTIA.Platform.TeakServer.Response;
using SimpleJSON_Extensions;

namespace RENNOTIA.Client.F88
{
    public interface IF88StoreModel
    {
        int StoreId { get; set; }
        string ShopKey { get; set; }
        int EventId { get; set; }
        int LogicId { get; set; }
        int Multiplier { get; set; }
        string Type { get; set; }		
        string Theme { get; set; }
        string Header { get; set; }
        string SaleMultiplierType { get; set; }
        bool IsSale { get; set; }
        F88StoreItemModel[] Items { get; set; }

        SpecialOfferPopupConfigData SpecialOfferPopupConfig { get; set; }
        float[] SpecialOfferLosingMultipliers { get; set; }

        bool IsTimerOn { get; set; }
        long SecondsLeft { get; set; }

        string SubtitleText { get; set; }
        string TimerText { get; set; }
        string CoinsText { get; set; }
        string WasCoinsText { get; set; }
        string MessageText { get; set; }
        string CtaText { get; set; }
        string FooterText { get; set; }

        string ToString();
    }
}
