/*
 * Exercises the cache tiers: a file cache bounded by file count, an LRU memory cache that moves
 * evicted entries into a weak-reference tier and takes them back on load, that weak tier on its
 * own, and a combined cache that tries memory before files. Each test saves past a limit and then
 * checks which keys load back, by reference or by content, and what CurrentSize reports after
 * eviction and clearing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using PortableTechnicalAnalysis.Cache.Model;
using Xunit;

namespace TraderMobile.Tests.Portable
{
    public class CacheTests
    {
        [Fact]
        public void FileCache_SavesLoadsAndEvictsTheOldestFile()
        {
            using (var fileOp = new TempFiles())
            {
                // The limit of 2 counts files in the named folder.
                var cache = new FileCache<string, List<string>>(fileOp, "NewsBaseCache", 2);
                cache.Save("a", new List<string> { "1" });
                // The pauses give each file a distinct time, so the oldest one can be told apart
                // when the third save evicts it.
                Thread.Sleep(30);
                cache.Save("b", new List<string> { "2" });
                Thread.Sleep(30);
                cache.Save("c", new List<string> { "3" });    // full: "a", the oldest file, goes

                Assert.Null(cache.Load("a"));
                Assert.Equal(new[] { "2" }, cache.Load("b"));
                Assert.Equal(2, cache.CurrentSize);
                cache.Clear("b");
                Assert.Null(cache.Load("b"));
                // Clear with no key empties the whole cache, so its size drops to 0.
                cache.Clear();
                Assert.Equal(0, cache.CurrentSize);
            }
        }

        [Fact]
        public void LruMemoryCache_EvictsTheLeastRecentlyUsedToTheWeakTierAndRestoresIt()
        {
            var weak = new LruWeakMemoryCache<string, object>(10);
            var cache = new LruMemoryCache<string, object>(2, weak);
            object a = new object(), b = new object(), c = new object();
            cache.Save("a", a);
            cache.Save("b", b);
            // The load marks a as the most recently used, so the next eviction takes b instead.
            Assert.Same(a, cache.Load("a"));    // a is now the most recent
            cache.Save("c", c);                 // full: b goes to the weak tier

            Assert.Same(b, weak.Load("b"));
            // Loading b from the weak tier moves it back into memory. With the limit of 2, a, now
            // the least recent, goes to the weak tier.
            Assert.Same(b, cache.Load("b"));    // back from the weak tier, which pushes a out
            Assert.Equal(2, cache.CurrentSize);
            Assert.Same(a, weak.Load("a"));

            cache.Clear("b");
            cache.Clear("c");
            // Only the memory tier is counted: a is still held in the weak tier.
            Assert.Equal(0, cache.CurrentSize);
            cache.Save("d", new object());
            Assert.Equal(1, cache.CurrentSize);

            var byDefault = new LruMemoryCache<string, object>();    // limit 0
            byDefault.Save("a", a);
            Assert.Same(a, byDefault.Load("a"));
        }

        [Fact]
        public void LruWeakMemoryCache_DropsTheOldestAndCollectedEntries()
        {
            var cache = new LruWeakMemoryCache<string, object>(2);
            object a = new object(), b = new object();
            cache.Save("a", a);
            cache.Save("b", b);
            // Nothing in this method keeps a reference to c's object, so a collection can reclaim
            // it.
            SaveUnreferenced(cache, "c");       // full: a goes

            Assert.Null(cache.Load("a"));
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // A load that finds the target collected removes the entry, which brings the count
            // down to 1.
            Assert.Null(cache.Load("c"));       // collected, so dropped
            Assert.Equal(1, cache.CurrentSize);
            Assert.Same(b, cache.Load("b"));
            // Keeping a alive up to here shows that the earlier null for a came from eviction, not
            // from collection.
            GC.KeepAlive(a);

            var byDefault = new LruWeakMemoryCache<string, object>();    // limit 0
            byDefault.Save("b", b);
            Assert.Same(b, byDefault.Load("b"));
        }

        /// <summary>
        /// Without inlining, the new object never sits in the calling test's frame, so no local
        /// there roots it when GC.Collect runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SaveUnreferenced(LruWeakMemoryCache<string, object> cache, string key)
        {
            cache.Save(key, new object());
        }

        [Fact]
        public void CombinedCache_ReadsTheFirstTierThenTheSecond()
        {
            using (var fileOp = new TempFiles())
            {
                // The memory tier holds a single entry, and the file tier up to 10.
                var cache = new CombinedCache<string, List<string>>(new LruMemoryCache<string, List<string>>(1),
                    new FileCache<string, List<string>>(fileOp, "combined", 10));
                var a = new List<string> { "a" };
                var b = new List<string> { "b" };
                cache.Save("a", a);
                cache.Save("b", b);             // the memory tier keeps only b

                Assert.Same(b, cache.Load("b"));
                var fromFile = cache.Load("a");
                // The file tier hands back a new list read from disk that is equal in content, not
                // the saved instance.
                Assert.NotSame(a, fromFile);
                Assert.Equal(a, fromFile);
                // Clearing a key removes it from both tiers; otherwise the file copy would still
                // load.
                cache.Clear("a");
                Assert.Null(cache.Load("a"));
            }
        }
    }
}
