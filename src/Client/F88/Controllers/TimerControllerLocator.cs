using UnityEngine;
using RENNOTIA.Client.F88;

namespace RENNOTIA.Client.F88.Controllers
{
}
