/*
 * Every method body is empty, so recording calls have no effect and GetDataStringList returns a
 * new empty list on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
    public class Metrics {

        public Metrics() {
        } // es constructor

        public void Reset() {
        } // es Reset

        public void AddBundleSize(string name, long size) {
        } // es AddBundleSize

        public void RecordLobbyTextures() {
        }

        public void RecordGameTextures() {
        } // es RecordGameTextures

        public List<String> GetDataStringList()
        {
            List<String> dataStrings = new List<String>();

            return dataStrings;
        }
    }
}
