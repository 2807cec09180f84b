using System;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Collections;
using Wellazo.Collections.Trees;
using Xunit;

namespace Tests.Libs
{
    public class CollectionsTests
    {
        [Fact]
        public void GroupDictionaryGroupsValuesByKeyInInsertionOrder()
        {
            var groups = new GroupDictionary<string, int>();
            groups.Add("b", 1);
            groups.Add("a", 2);
            groups.Add("b", 3);
            groups.Add("b", 3);

            Assert.Equal(new[] { "b", "a" }, groups.Select(o => o.Key));
            Assert.Equal(new[] { 1, 3, 3 }, groups["b"]);
            Assert.Equal("b", groups.First().Key);
            Assert.Equal(2, groups.Count);
        }

        [Fact]
        public void ListDictionaryKeepsOrderAcrossRemoveAndReAdd()
        {
            var dic = new ListDictionary<string, int> { { "x", 1 }, { "y", 2 }, { "z", 3 } };
            dic.Remove("x");
            dic.Add("x", 4);

            Assert.Equal(new[] { "y", "z", "x" }, dic.Keys);
            Assert.Equal(new[] { 2, 3, 4 }, dic.Select(o => o.Value));
            Assert.Throws<ArgumentException>(() => dic.Add("y", 5));
            Assert.Equal(3, dic.Keys.Count);
        }

        [Fact]
        public void BidirectionalDictionaryLooksUpBothWays()
        {
            var dic = new BidirectionalDictionary<string, int> { { "one", 1 }, { "two", 2 } };
            dic["one"] = 11;

            Assert.Equal("one", dic.RevertDictionary[11]);
            Assert.False(dic.RevertDictionary.ContainsKey(1));
            Assert.True(dic.RemoveValue(2));
            Assert.False(dic.ContainsKey("two"));
            Assert.Throws<ArgumentException>(() => dic.Add("eleven", 11));
            Assert.False(dic.Remove(new KeyValuePair<string, int>("one", 12)));
            Assert.Equal(11, dic["one"]);
        }

        [Fact]
        public void TwoKeyDictionaryDropsOuterKeyWithItsLastEntry()
        {
            var dic = new Dictionary<string, int, string>();
            dic.Add("a", 1, "a1");
            dic.Add("a", 2, "a2");
            dic.Add(new KeyValuePair<string, int>("b", 1), "b1");

            Assert.Equal("a2", dic["a", 2]);
            Assert.True(dic.ContainsKey(new KeyValuePair<string, int>("b", 1)));
            Assert.Equal(3, ((IDictionary<KeyValuePair<string, int>, string>)dic).Keys.Count);
            Assert.True(dic.Remove("b", 1));
            Assert.False(dic.ContainsKey("b"));
            Assert.False(dic.Remove("b", 1));
        }

        [Fact]
        public void WeakDictionaryForgetsCollectedKeys()
        {
            var dic = new WeakDictionary<object, string>();
            var alive = new object();
            dic.Add(alive, "alive");
            AddCollectable(dic);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Assert.Equal(new[] { alive }, dic.Keys);
            Assert.Single(dic.Values);
            dic.RemoveNullRefrences();
            Assert.Single(dic);
            string value;
            Assert.True(dic.TryGetValue(alive, out value));
            Assert.Equal("alive", value);
            GC.KeepAlive(alive);
        }

        private static void AddCollectable(WeakDictionary<object, string> dic)
        {
            dic.Add(new object(), "dead");
        }

        [Fact]
        public void HeapReadsBytesInOrderAfterGrowing()
        {
            var heap = new Heap(8);
            Assert.True(heap.Push(new byte[] { 1, 2, 3, 4, 5 }, 0, 5));
            Assert.Equal(new byte[] { 1, 2 }, heap.Pop(2));
            Assert.True(heap.Push(new byte[] { 6, 7, 8, 9, 10, 11 }, 0, 6));

            Assert.Equal(9, heap.Count);
            Assert.Equal(new byte[] { 3, 4, 5, 6, 7, 8, 9, 10, 11 }, heap.ToArray());
            Assert.Equal(new byte[] { 3, 4, 5 }, heap.Pop(3));
            Assert.Equal(6, heap.Count);

            // grows while the bytes wrap round the end of the buffer
            heap = new Heap(8);
            heap.Push(new byte[] { 1, 2, 3, 4, 5, 6 }, 0, 6);
            heap.Pop(5);
            heap.Push(new byte[] { 7, 8, 9, 10 }, 0, 4);
            heap.Push(new byte[] { 11, 12, 13, 14, 15 }, 0, 5);
            Assert.Equal(new byte[] { 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 }, heap.ToArray());
        }

        [Fact]
        public void HeapOfFixedSizeWrapsAndRefusesOverflow()
        {
            var heap = new Heap(4, false);
            heap.Push(new byte[] { 1, 2, 3 }, 0, 3);
            heap.Pop(2);
            Assert.True(heap.Push(new byte[] { 4, 5 }, 0, 2));
            Assert.Equal(new byte[] { 3, 4, 5 }, heap.Top(10));
            Assert.False(heap.Push(new byte[] { 6 }, 0, 1));
            Assert.False(heap.Push(new byte[] { 6, 7, 8, 9 }, 0, 4));
            Assert.False(heap.Push(6));
            Assert.Equal(new byte[] { 3, 4, 5 }, heap.Pop(10));
            Assert.Equal(0, heap.Count);
            Assert.True(heap.Push(6));
            Assert.Equal(new byte[] { 6 }, heap.ToArray());
        }

        [Fact]
        public void TreeFromParentMapWalksDepthAndBreadthFirst()
        {
            // child -> parent; null marks the root
            var sets = new Dictionary<string, string>
            {
                { "root", null }, { "a", "root" }, { "b", "root" }, { "a1", "a" }, { "a2", "a" }, { "b1", "b" },
            };
            var tree = Tree<TreeNode<string>>.CreateFrom(sets, "root");

            Assert.Equal("root", tree.Root.Value);
            Assert.Equal(new[] { "root", "a", "a1", "a2", "b", "b1" }, tree.Select(o => o.Value));
            Assert.Equal(new[] { "root", "b", "b1", "a", "a2", "a1" }, tree.DepthFirstTraversal(o => -(int)o.Value.Last()).Select(o => o.Value));
            Assert.Equal(new[] { "root", "a", "b", "a1", "a2", "b1" }, tree.BreadthFirstTraversal().Select(o => o.Value));
            Assert.Equal(6, tree.Count);
            Assert.Equal(new[] { "a1", "a2" }, tree.Root.Children.First().Children.Select(o => o.Value));
        }

        [Fact]
        public void TreeNodesLinkThroughParentAndAncestry()
        {
            var forest = Tree<TreeNode<string>>.CreateForeset(new Dictionary<string, string>
            {
                { "1", null }, { "2", "1" }, { "3", null }, { "4", "2" },
            }).ToList();

            Assert.Equal(new[] { "1", "3" }, forest.Select(o => o.Root.Value));
            var tree = new Tree<TreeNode<string>>(forest[0].Root);
            var two = tree.Root.Children.Single();
            var four = two.Children.Single();
            Assert.True(tree.IsAncestor(tree.Root, four));
            Assert.False(tree.IsAncestor(four, two));

            four.Parent = forest[1].Root;
            Assert.Empty(two.Children);
            Assert.Same(four, forest[1].Root.Children.Single());
            Assert.Equal(new[] { "1", "2" }, tree.Select(o => o.Value));

            tree.InsertParent(two, new TreeNode<string> { Value = "1.5" });
            tree.InsertParent(tree.Root, new TreeNode<string> { Value = "0" });
            Assert.Equal(new[] { "0", "1", "1.5", "2" }, tree.Select(o => o.Value));
            Assert.True(tree.IsAncestor(tree.Root, two));
        }
    }
}
