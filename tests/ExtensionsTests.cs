/*
 * Runs each ValtaLin extension call on small hierarchies: Make builds and parents objects, marker
 * components are added step by step, and each assertion checks what the call returns at that step.
 * Nothing is destroyed, so objects from one test stay live in the next, but each call here only
 * searches outward from objects its own test built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ValtaLin.Tests
{
    public class ExtensionsTests
    {
        private class Mark : MonoBehaviour
        {
        }

        private class Caller : MonoBehaviour
        {
        }

        /// <summary>
        /// A null parent keeps the object at the root, and the RectTransform it carries is what the
        /// casts in later tests rely on.
        /// </summary>
        private static GameObject Make(GameObject parent = null)
        {
            var go = new GameObject("go", typeof(RectTransform));
            go.transform.SetParent(parent?.transform);
            return go;
        }

        [Fact]
        public void GetComponentInHierarchy_TakesOwnThenChildThenParentElseNull()
        {
            var parent = Make();
            var self = Make(parent);
            var child = Make(self);
            var caller = self.AddComponent<Caller>();
            Assert.Null(caller.GetComponentInHierarchy<Mark>());

            var mark = parent.AddComponent<Mark>();
            Assert.Same(mark, caller.GetComponentInHierarchy<Mark>());
            // The parent's Mark stays in place, so getting the child's Mark back shows that
            // children are searched before the parent.
            mark = child.AddComponent<Mark>();
            Assert.Same(mark, caller.GetComponentInHierarchy<Mark>());
            // Its own Mark now wins over both the child's and the parent's.
            mark = self.AddComponent<Mark>();
            Assert.Same(mark, caller.GetComponentInHierarchy<Mark>());
        }

        [Fact]
        public void GetComponentInChildren_SkipsOwnObjectAndInactiveChildrenAsAsked()
        {
            var own = Make().AddComponent<Mark>();
            // The second flag decides whether the caller's own object is searched; the first lets
            // inactive objects in.
            Assert.Null(own.GetComponentInChildren<Mark>(true, false));
            Assert.Same(own, own.GetComponentInChildren<Mark>(true, true));

            var hidden = Make(own.gameObject);
            hidden.SetActive(false);
            var mark = hidden.AddComponent<Mark>();
            // The only other Mark sits on an inactive child, so it is found only when inactive
            // objects are allowed.
            Assert.Null(own.GetComponentInChildren<Mark>(false, false));
            Assert.Same(mark, own.GetComponentInChildren<Mark>(true, false));
        }

        [Fact]
        public void Vector3_KeepsXAndYWithGivenOrZeroZ()
        {
            Assert.Equal(new Vector3(1, 2, 3), new Vector2(1, 2).Vector3(3));
            Assert.Equal(new Vector3(1, 2, 0), new Vector2(1, 2).Vector3());
        }

        [Fact]
        public void SetFromOther_CopiesTransformAndRectValues()
        {
            var original = (RectTransform)Make().transform;
            var other = (RectTransform)Make().transform;
            other.position = new Vector3(1, 2, 3);
            other.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
            other.localScale = new Vector3(2, 2, 1);
            other.anchorMin = new Vector2(0, 0.5f);
            other.anchorMax = new Vector2(1, 0.5f);
            other.sizeDelta = new Vector2(40, 20);
            other.anchoredPosition = new Vector2(5, -5);

            original.SetFromOther(other);

            Assert.Equal((other.position, other.rotation, other.localScale), (original.position, original.rotation, original.localScale));
            Assert.Equal((other.anchorMin, other.anchorMax, other.sizeDelta, other.anchoredPosition), (original.anchorMin, original.anchorMax, original.sizeDelta, original.anchoredPosition));
        }

        [Fact]
        public void GetColumnAndRowCount_CountCellsInTheFirstCellsRowAndColumn()
        {
            var grid = Make().AddComponent<GridLayoutGroup>();
            // With no children, both counts are 0.
            Assert.Equal((0, 0), (grid.GetColumnCount(), grid.GetRowCount()));

            // Five cells in four columns, placed as the layout would place them.
            for (int i = 0; i < 5; i++)
                ((RectTransform)Make(grid.gameObject).transform).anchoredPosition = new Vector2(i % 4 * 100, i / 4 * -100);

            // Cells 0 to 3 sit at x 0, 100, 200 and 300 on y 0, and cell 4 wraps to (0, -100), so
            // the first cell's row holds 4 cells and its column holds 2.
            Assert.Equal((4, 2), (grid.GetColumnCount(), grid.GetRowCount()));
        }
    }
}
