using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.F88 {
  [ExecuteInEditMode()]
  public class CurvedText : Text {
    public float Radius;
    public float CharacterRotationOffset;

    public bool EnableCurve = true;
    [Range(0, 2)]
    public float TextAngleMultiplier = 1;
    public bool RotateCharacters = true;
    public bool PositiveCurve = true;

    /// <summary>
    /// Lays out the text normally first, then bends the finished vertex stream.
    /// </summary>
    protected override void OnPopulateMesh(VertexHelper vh) {
      base.OnPopulateMesh(vh);
      FillVBO(vh);
    }

    /// <summary>
    /// Works in the rect's local vertex space but takes its reference from transform.position, so
    /// the curve relies on the text's pivot and world position lining up.
    /// </summary>
    protected void FillVBO(VertexHelper vh) {
      // Gets the Verteces of the text in a stream
      List<UIVertex> verts = new List<UIVertex>();
      vh.GetUIVertexStream(verts);

      if(EnableCurve == true)
      {
        // Clears the mesh for new values to be inserted
        vh.Clear();
        // Assumes 6 vertices per glyph, which is the triangle layout that GetUIVertexStream
        // produces.
        for (int i = 0; i < verts.Count; i += 6)// since each character is a quad, it has 6 verteces
        {
          // Gets the Center of each character and rotates the quad around it's base by the set angle
          Vector3[] quad = new Vector3[6];
          for (int j = i, q = 0; j < i + 6; ++j, ++q)
          {
            quad[q] = verts[j].position;
          }
          // Averages the four distinct corners. Indices 3 and 5 repeat corners within the two
          // triangles.
          Vector3 center = GetCenter(quad[0], quad[1], quad[2], quad[4]);
          float deltaY = this.transform.position.y - center.y;
          // The angle grows with the horizontal distance from the transform, so glyphs further out
          // sit further round the arc.
          Vector3 newCenter = TransformCenter(center, deltaY, (transform.position.x - center.x) * TextAngleMultiplier);


          // Move the quad to its new center
          for (int v = 0; v < quad.Length; ++v)
          {
            quad[v] += newCenter - center;
          }

          // Rotate Characters
          for(int v = 0; v < quad.Length; ++v) {
            if(RotateCharacters == true) {
              // Tilts each glyph by the same angle it was moved along the arc, so it faces outward
              // from the circle's centre.
              quad[v] = RotateAround(newCenter, quad[v], (transform.position.x - center.x) * TextAngleMultiplier * (PositiveCurve ? 1 : -1));
            }
            quad[v] = RotateAround(newCenter, quad[v], -CharacterRotationOffset);
          }

          for (int j = i, q = 0; j < i + 6; ++j, ++q)
          {
            UIVertex vert = verts[j];
            vert.position = quad[q];
            verts[j] = vert;
          }
        }

        // Will add new Values to the mesh, based on the old info and triangles list
        List<int> indices = new List<int>();
        // The stream is already split into triangles, so the indices are simply 0..n-1.
        for (int index = 0; index < verts.Count; ++index) {
          indices.Add(index);
        }
        vh.AddUIVertexStream(verts, indices);
      }
    }

    Vector3 TransformCenter(Vector3 center, float deltaY, float angle) {
      // The pivot lies Radius*10 below the transform for a positive curve and above it otherwise,
      // so Radius is scaled by 10.
      return RotateAround(transform.position + (PositiveCurve? Vector3.down:Vector3.up)   * Radius * 10, transform.position - Vector3.up * deltaY, angle * (PositiveCurve ? 1 : -1));
    }

    /// <summary>
    /// A plain 2D rotation in degrees. The z value of the corner is kept.
    /// </summary>
    Vector3 RotateAround(Vector3 center, Vector3 corner, float angle) {
      float rad = angle * Mathf.Deg2Rad;

      // Distance of point from origin
      float distX = corner.x - center.x;
      float distY = corner.y - center.y;

      // Rotated point around origin
      float newX = distX * Mathf.Cos(rad) - distY * Mathf.Sin(rad);
      float newY = distX * Mathf.Sin(rad) + distY * Mathf.Cos(rad);

      return new Vector3(newX + center.x, newY + center.y, corner.z);
    }

    Vector3 GetCenter(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4) {
      return p1 / 4 + p2 / 4 + p3 / 4 + p4 / 4;
    }
  }
}
