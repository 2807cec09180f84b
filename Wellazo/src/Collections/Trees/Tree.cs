/*
 * Holds a tree through its root node and walks it along each node's Children, either in
 * depth-first preorder (also used by foreach and Count) or in breadth-first level order. The
 * static factories build trees from dictionaries that map each key to its parent, where a null
 * value marks a root. One factory sets Parent directly on the caller's nodes, while the others
 * wrap each key in a new TreeNode<U> and link those wrappers. InsertParent and IsAncestor follow
 * Parent links, while every traversal reads Children.
 */
namespace Wellazo.Collections.Trees
{
    #region [ Using ]

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    /// <summary>
    /// T must be a reference type so Root can be null, which Clear uses to empty the tree and Count
    /// reports as zero.
    /// </summary>
    public class Tree<T> : ITree<T> where T : class,ITreeNode
    {
        #region [ .ctor   ]

        /// <summary>
        /// initialize with specified root
        /// </summary>
        /// <param name="root"></param>
        public Tree(T root)
        {
            Root = root;
        }

        #endregion


        #region [ public members ]


        /// <summary>
        /// 从源集合生成树，源集合的示意图如下：：
        /// o1->o2
        /// v1->v2
        /// 此时o1和v1是关键词，其属性Value存储对上级节点的引用，如果o1的Value 是null，则说明这是一颗树的根节点
        /// 每个关键词节点的Parent会被直接设置为其Value，然后以root为根生成树
        /// </summary>
        /// <param name="sets"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public static ITree<T> CreateFrom(IDictionary<T, T> sets, T root)
        {
            // This changes the caller's own nodes: each key's Parent becomes its mapped value, and
            // root is not checked against the keys.
            foreach (var o in sets)
            {
                o.Key.Parent = o.Value;
            }
            return new Tree<T>(root);
        }

        /// <summary>
        /// 从源集合生成树，源集合的示意图如下：
        /// o1-->o2
        /// v1-->v2
        /// 此时o1和v1是关键词，其属性Value存储对上级节点的引用
        /// 如果o1的Value是null，则说明这是一颗树的根节点
        /// 如果根节点是o1，则会生成以下树：
        /// t1-->t2
        /// 其中t1的Value是root，t2的的Value是source
        /// 当树发生改变时不会影响源字典
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="sets"></param>
        /// <param name="root"></param>
        /// <returns></returns>
        public static ITree<TreeNode<U>> CreateFrom<U>(IDictionary<U, U> sets, U root)
        {
            // Every key is wrapped in a fresh TreeNode<U> indexed by that key, so the source keys
            // are never modified.
            Dictionary<U, KeyValuePair<U, TreeNode<U>>> set = sets.Select(v => new KeyValuePair<U, TreeNode<U>>(v.Key, new TreeNode<U> { Value = v.Key })).ToDictionary(o => o.Key);

            foreach (KeyValuePair<U, U> pair in sets)
            {
                // Null values mark roots and get no parent; any non-null value must itself be a
                // key, or the dictionary indexer throws KeyNotFoundException.
                if (pair.Value != null)
                    set[pair.Key].Value.Parent = set[pair.Value].Value;
            }

            // If root is not among the keys, FirstOrDefault gives null and the tree starts with a
            // null Root.
            return new Tree<TreeNode<U>>(set.Where(o => o.Key.Equals(root)).Select(o => o.Value.Value).FirstOrDefault());
        }

        /// <summary>
        /// 把键值对集合转化为以key为节点的树的集合
        /// </summary>
        /// <typeparam name="U"></typeparam>
        /// <param name="set"></param>
        /// <returns></returns>
        public static IEnumerable<ITree<TreeNode<U>>> CreateForeset<U>(IDictionary<U, U> set)
        {
            // Because this is an iterator, the wrapper dictionary is rebuilt on each enumeration,
            // so every enumeration produces new nodes.
            Dictionary<U, KeyValuePair<U, TreeNode<U>>> dic = set.Select(v => new KeyValuePair<U, TreeNode<U>>(v.Key, new TreeNode<U> { Value = v.Key })).ToDictionary(o => o.Key);

            foreach (KeyValuePair<U, U> pair in set)
            {
                // Parent links are set in dictionary order while roots are yielded as they are
                // met, so a yielded tree may still lack nodes whose pairs come later until the
                // sequence is enumerated to the end.
                if (pair.Value != null)
                    dic[pair.Key].Value.Parent = dic[pair.Value].Value;
                else
                    yield return new Tree<TreeNode<U>>(dic[pair.Key].Value);
            }

        }

        /// <summary>
        /// 实现ITree接口，获取一个深度优先遍历树的枚举
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> DepthFirstTraversal()
        {
            var stack = new Stack<T>();
            stack.Push(this.Root);

            while (stack.Count > 0)
            {
                T tree = stack.Pop();
                yield return tree;
                // Pushing the children in reverse makes the first child pop next, which gives
                // preorder in stored sibling order; for A with children B and C, and D under B,
                // the output is A, B, D, C.
                foreach (T subTree in tree.Children.Reverse())
                {
                    stack.Push(subTree);
                }
            }
        }

        /// <summary>
        /// 实现ITree接口，获取一个按照指定顺序的深度遍历树的枚举
        /// </summary>
        /// <param name="order">指定的顺序</param>
        /// <returns></returns>
        public IEnumerable<T> DepthFirstTraversal(Func<T, object> order)
        {
            Stack<T> stack = new Stack<T>();
            stack.Push(this.Root);

            while (stack.Count > 0)
            {
                T tree = stack.Pop();
                yield return tree;
                // Because children are pushed in descending order, the child with the smallest key
                // pops first, so siblings come out in ascending order.
                foreach (T subTree in tree.Children.OrderByDescending(o => order((T)o)))
                {
                    stack.Push(subTree);
                }
            }
        }

        /// <summary>
        /// 实现ITree接口，获取一个横向遍历树的枚举
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> BreadthFirstTraversal()
        {
            Queue<T> queue = new Queue<T>();
            queue.Enqueue(this.Root);
            T tree = this.Root;
            // The root is yielded before the null check, so an empty tree yields a single null
            // element.
            yield return this.Root;
            if (Root == null) yield break;
            while (queue.Count > 0)
            {
                tree = queue.Dequeue();
                foreach (T node in tree.Children)
                {
                    queue.Enqueue(node);
                    // Children are yielded as they are enqueued, which still gives level order: A,
                    // B, C, D for the tree above.
                    yield return node;
                }
            }
        }
        /// <summary>
        /// 获取或者设置当前树的根节点
        /// </summary>
        public T Root { get; set; }

        /// <summary>
        /// 重新生成一个树，package清空
        /// </summary>
        public void Clear()
        {
            this.Root = null;
        }

        /// <summary>
        /// 生成一个新的节点
        /// </summary>
        /// <returns></returns>
        public virtual TreeNode<T0> NewNode<T0>()
        {
            // The new node is not attached to this tree.
            return new TreeNode<T0>();
        }

        #region tree count
        /// <summary>
        /// 返回Tree包的大小
        /// </summary>
        public int Count
        {
            // Each read does a full depth-first walk; the null check comes first because the walk
            // would otherwise read Children of a null root.
            get { return Root == null ? 0 : DepthFirstTraversal().Count(); }
        }


        #endregion
        /// <summary>
        /// 插入一个父节点，
        /// parentNode放到curNode原来的位置，curNode成为它的子节点
        /// </summary>
        /// <param name="curNode"></param>
        /// <param name="parentNode"></param>
        public void InsertParent(T curNode, T parentNode)
        {
            // parentNode joins curNode's old parent, and replaces curNode as the root.
            parentNode.Parent = curNode.Parent;
            // This must run after curNode's old parent has been copied into parentNode, because
            // this line overwrites it.
            curNode.Parent = parentNode;
            // Without this step, a root curNode would leave Root below parentNode, and traversals
            // would miss parentNode.
            if (Root == curNode) Root = parentNode;
        }

        /// <summary>
        /// 判断first是不是second的祖宗级节点
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public bool IsAncestor(T first, T second)
        {
            // The walk climbs from second toward first. For D under B under A, IsAncestor(A, D)
            // visits D and B, stops at A and returns true. Equal arguments return true, and a
            // Parent that is not a T ends the walk as null does.
            for (var node = second; node != first; node = node.Parent as T)
            {
                if (node == null)
                    return false;
            }
            return true;
        }

        #region [ Object member]

        /// <summary>
        /// 获取当前的枚举器，这里采用深度优先遍历算法
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // As a result, foreach over the tree yields nodes in depth-first preorder.
            return DepthFirstTraversal().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }


        #endregion


        #endregion
    }
}
