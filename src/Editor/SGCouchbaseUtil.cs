/*
 * Wraps WebClient calls that carry JSON and the stored basic credentials: Download fetches a URL
 * as a string and Upload posts a JSON string. Both retry on the exceptions they catch, log through
 * Unity's Debug, and share SetupWebClient for the credentials and header.
 */
using UnityEngine;
using System;
using System.Net;

namespace RENNOTIA.Editor {
  public class SGCouchbaseUtil {
    private string username;
    private string password;

    public SGCouchbaseUtil(string username, string password) {
      this.username = username;
      this.password = password;
    }

    /// <summary>
    /// Returns the response body, or an empty string when every attempt fails. Only
    /// ArgumentNullException, WebException and NotSupportedException are caught; other exceptions
    /// propagate.
    /// </summary>
    public string Download(string url, int retries = 2) {
      string responseData = string.Empty;

      using (WebClient client = new WebClient()) {
        SetupWebClient(client);

        bool retry = false;

        do {
          retry = false;
          // The counter drops before each attempt and the loop needs it above zero, so retries is
          // the total attempt count. With the default 2, a failed first try leaves 1 and repeats,
          // and a failed second leaves 0 and stops.
          retries--;

          try {
            responseData = client.DownloadString(url);
          }
          catch (ArgumentNullException e) {
            Debug.LogWarning(string.Format("Error: ArgumentNullException: {0}", e));
            retry = true;
          }
          catch (WebException e) {
            Debug.LogWarning(string.Format("Error: WebException: {0}", e));
            retry = true;
          }
          catch (NotSupportedException e) {
            Debug.LogWarning(string.Format("Error: NotSupportedException: {0}", e));
            retry = true;
          }

          if (retry) {
            if (retries > 0) {
              Debug.Log("Retrying download");
            }
            else {
              Debug.LogError("ERROR: Download failed");
            }
          }
        }
        while (retry && retries > 0);
      }

      return (responseData);
    }

    /// <summary>
    /// errorCode is reset to 0 and becomes -1 only after the last failed attempt, when the returned
    /// body is empty. NotSupportedException is not caught here and reaches the caller.
    /// </summary>
    public string Upload(string url, string json, ref int errorCode, int retries = 2) {
      string responseData = string.Empty;

      string errorMsg = "Unknown";
      errorCode = 0;

      using (WebClient client = new WebClient()) {
        SetupWebClient(client);

        bool retry = false;

        do {
          retry = false;
          retries--;

          try {
            responseData = client.UploadString(url, json);
          }
          catch (ArgumentNullException e) {
            errorMsg = string.Format("ArgumentNullException: {0}", e);
            retry = true;
          }
          catch (WebException e) {
            errorMsg = string.Format("WebException: {0}", e);
            retry = true;
          }

          if (retry) {
            // Unlike Download, this also tries at zero, so the default 2 gives three attempts: the
            // counter goes 1, 0, then -1, which reports failure.
            if (retries >= 0) {
              Debug.Log(string.Format("Retrying Upload - failed due to: {0}", errorMsg));
            }
            else {
              errorCode = -1;
              Debug.LogError(string.Format("ERROR: Upload failed - {0}", errorMsg));
            }

            errorMsg = string.Empty;
          }
        }
        while (retry && retries >= 0);
      }

      return (responseData);
    }

    private void SetupWebClient(WebClient client) {
      client.Credentials = new NetworkCredential(username, password);
      client.Headers.Add("Content-Type", "application/json");
    }
  }
}
