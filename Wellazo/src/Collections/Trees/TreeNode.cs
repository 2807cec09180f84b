namespace Wellazo.Collections.Trees
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 存放一个值的树节点
    /// </summary>
    public class TreeNode<T> : ITreeNode
    {
        private readonly List<TreeNode<T>> children = new List<TreeNode<T>>();
        private TreeNode<T> parent;

        public T Value { get; set; }

        /// <summary>
        /// 父节点，设置时当前节点从原父节点移到新父节点的子节点中
        /// </summary>
        public TreeNode<T> Parent
        {
            get { return parent; }
            set
            {
                if (parent == value) return;
                if (parent != null) parent.children.Remove(this);
                parent = value;
                if (parent != null) parent.children.Add(this);
            }
        }

        public IEnumerable<TreeNode<T>> Children
        {
            get { return children; }
        }

        /// <summary>
        /// 添加子节点
        /// </summary>
        public void Add(TreeNode<T> node)
        {
            children.Add(node);
        }

        ITreeNode ITreeNode.Parent
        {
            get { return Parent; }
            set { Parent = (TreeNode<T>)value; }
        }

        IEnumerable<ITreeNode> ITreeNode.Children
        {
            get { return children.Cast<ITreeNode>(); }
        }

        void ITreeNode.Add(ITreeNode node)
        {
            Add((TreeNode<T>)node);
        }
    }
}
