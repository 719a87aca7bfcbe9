/*
 * Static extension helpers for Unity components. GetComponentInHierarchy looks for a component on
 * the object, then its children, then its parents. The GetComponentInChildren overload can skip
 * the caller's own object. The remaining helpers convert a Vector2 to a Vector3, copy one
 * RectTransform's placement onto another, and count a GridLayoutGroup's columns and rows from
 * where its children sit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ValtaLin
{
    public static class Extensions
    {
        public static T GetComponentInHierarchy<T>(this MonoBehaviour o) where T : Component
        {
            T comp = o.GetComponent<T>();
            // Unity's GetComponentInChildren and GetComponentInParent also search the object
            // itself, so these fallbacks effectively add children first and parents second.
            if (comp == null)
                comp = o.GetComponentInChildren<T>();
            if (comp == null)
                comp = o.GetComponentInParent<T>();
            return comp;
        }

        public static T GetComponentInChildren<T>(this Component parentComp, bool includeInactive, bool includeParent) where T : Component
        {
            if(includeParent)
                return parentComp.GetComponentInChildren<T>(includeInactive);
            else
            {
                var comps = parentComp.GetComponentsInChildren<T>(includeInactive);

                foreach(var c in comps)
                {
                    // The search results can include components on the parent's own object; those
                    // are skipped, so the first match on any other object is returned, or null if
                    // there is none.
                    if(parentComp.gameObject == c.gameObject)
                    {
                        continue;
                    }
                    else
                    {
                        return c;
                    }
                }

                return null;
            }
        }

        public static Vector3 Vector3(this Vector2 vec, float z = 0f)
        {
            return new Vector3(vec.x, vec.y, z);
        }

        public static void SetFromOther(this RectTransform original, RectTransform other)
        {
            // World position and rotation are copied first; the anchors, sizeDelta and
            // anchoredPosition that follow then settle the final placement relative to the parent.
            original.position = other.position;
            original.rotation = other.rotation;
            original.localScale = other.localScale;

            original.anchorMin = other.anchorMin;
            original.anchorMax = other.anchorMax;
            original.sizeDelta = other.sizeDelta;
            original.anchoredPosition = other.anchoredPosition;
        }

        public static int GetColumnCount(this GridLayoutGroup layout)
        {
            int columnCount = 0;

            if(layout.transform.childCount == 0)
                return 0;

            columnCount = 1;
            var firstChildRect = layout.transform.GetChild(0).GetComponent<RectTransform>();
            var firstChildPos = firstChildRect.anchoredPosition;
            
            for (int i = 1; i < layout.transform.childCount; i++)
            {
                var rect = layout.transform.GetChild(i).GetComponent<RectTransform>();
                var rectPos = rect.anchoredPosition;

                // Counts the children whose anchoredPosition.y exactly equals the first child's,
                // meaning they share its row; for example, 7 children laid out three per row give
                // 3.
                if(firstChildPos.y == rectPos.y)
                {
                    columnCount ++;
                }
            }

            return columnCount;
        }

        public static int GetRowCount(this GridLayoutGroup layout)
        {
            int rowCount = 0;

            if(layout.transform.childCount == 0)
                return 0;

            rowCount = 1;
            var firstChildRect = layout.transform.GetChild(0).GetComponent<RectTransform>();
            var firstChildPos = firstChildRect.anchoredPosition;
            
            for (int i = 1; i < layout.transform.childCount; i++)
            {
                var rect = layout.transform.GetChild(i).GetComponent<RectTransform>();
                var rectPos = rect.anchoredPosition;
                
                // Mirrors the column count but compares x, so it counts the children in the first
                // child's column; 7 children laid out three per row give 3.
                if(firstChildPos.x == rectPos.x)
                {
                    rowCount ++;
                }
            }

            return rowCount;
        }
        
    }
}
