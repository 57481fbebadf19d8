using System;
using UnityEngine;
using RENNOTIA.Services;
using SimpleJSON;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Platform.TeakServer.Response;
using RENNOTIA.Platform.TeakServer.Request;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88.Services;

using Object = UnityEngine.Object;

namespace RENNOTIA.Client.F88
{
}
