/*
 * Covers how Singleton<T>.Instance finds or makes its object, how Awake removes an extra copy, how
 * Reset clears the instance and when ShuttingDown turns on; Application.Quit reaches every live
 * MonoBehaviour, not only the one under test.
 */
using UnityEngine;
using Xunit;

// The tests share the stand-in's one world of objects.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValtaLin.Tests
{
    // Each test has a Singleton type of its own, since the flags are static per type.
    public class SingletonTests
    {
        private class Made : Singleton<Made>
        {
        }

        private class Placed : Singleton<Placed>
        {
        }

        private class Copied : Singleton<Copied>
        {
        }

        private class Renewed : Singleton<Renewed>
        {
        }

        private class Quit : Singleton<Quit>
        {
        }

        private class Killed : Singleton<Killed>
        {
        }

        [Fact]
        public void Instance_MakesOneNamedObjectOrTakesTheOneInTheScene()
        {
            var made = Made.Instance;
            // typeof(Made) prints its full name, so the expected name reads
            // ValtaLin.Tests.SingletonTests+Made (Singleton).
            Assert.Equal(typeof(Made) + " (Singleton)", made.name);
            Assert.Same(made, Made.Instance);

            // The component exists before Instance is first read, so Instance returns it instead
            // of making another.
            var placed = new GameObject().AddComponent<Placed>();
            Assert.Same(placed, Placed.Instance);
        }

        [Fact]
        public void Awake_DestroysASecondCopy()
        {
            var first = Copied.Instance;
            var second = new GameObject().AddComponent<Copied>();

            // The test uses == because a destroyed object is still a reference, and only Object's
            // operator counts it as null.
            Assert.True(second == null);
            Assert.Same(first, Copied.Instance);
            Assert.False(Copied.ShuttingDown);
        }

        [Fact]
        public void Reset_LetsTheNextInstanceBeFresh()
        {
            var first = Renewed.Instance;
            first.Reset();

            Assert.True(first == null);
            Assert.NotSame(first, Renewed.Instance);
            Assert.False(Renewed.ShuttingDown);
        }

        [Fact]
        public void ShuttingDown_AfterQuitOrAnOutsideDestroy()
        {
            Assert.NotNull(Quit.Instance);
            Application.Quit();
            Assert.True(Quit.ShuttingDown);
            // Here Instance gives a real null instead of making a new object.
            Assert.Null(Quit.Instance);

            // Destroying the GameObject destroys its components, which sends OnDestroy to the
            // singleton.
            Object.Destroy(Killed.Instance.gameObject);
            Assert.True(Killed.ShuttingDown);
            Assert.Null(Killed.Instance);
        }
    }
}
