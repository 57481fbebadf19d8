using UnityEngine;

namespace RENNOTIA.Foundation
{
}
