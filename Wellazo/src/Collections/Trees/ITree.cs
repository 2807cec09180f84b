namespace Wellazo.Collections.Trees
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 树
    /// </summary>
    public interface ITree<T> : IEnumerable<T>
    {
        /// <summary>
        /// 根节点
        /// </summary>
        T Root { get; set; }

        /// <summary>
        /// 节点个数
        /// </summary>
        int Count { get; }

        IEnumerable<T> DepthFirstTraversal();

        IEnumerable<T> DepthFirstTraversal(Func<T, object> order);

        IEnumerable<T> BreadthFirstTraversal();
    }

    /// <summary>
    /// 树的节点
    /// </summary>
    public interface ITreeNode
    {
        /// <summary>
        /// 父节点，设置时把当前节点加入父节点的子节点
        /// </summary>
        ITreeNode Parent { get; set; }

        IEnumerable<ITreeNode> Children { get; }

        /// <summary>
        /// 添加子节点
        /// </summary>
        void Add(ITreeNode node);
    }
}
