/*
 * A Unity PropertyAttribute for serialized fields that carries a type and a label, both fixed at
 * construction.
 */
using UnityEngine;
using System;

namespace MMT
{
  public class StreamingAssetsLinkAttribute : PropertyAttribute
  {
    public System.Type LinkType { get; private set; }
    public string Label { get; private set; }
    
    public StreamingAssetsLinkAttribute(System.Type a_type, string a_label)
    {
      LinkType = a_type;
      Label = a_label;
    }

  }  
}
