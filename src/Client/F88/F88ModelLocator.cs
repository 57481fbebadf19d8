using RENNOTIA.Client.F88.Controllers;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Client.Model;
using RENNOTIA.Services;
using SimpleJSON;
using RENNOTIA.Client.F88.GigyaSocial;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88.Storage;
using RENNOTIA.Platform.TeakServer.Request;
using SGS.Tools;
using ModelPool.Debug;
using RENNOTIA.Client.F88.Services;
using UnityEngine;
using RENNOTIA.Client.F88.IAM;
using RENNOTIA.Client.F88.Jackpots;
using RENNOTIA.Client.F88.SingleMission;

namespace RENNOTIA.Client.F88
{
}
