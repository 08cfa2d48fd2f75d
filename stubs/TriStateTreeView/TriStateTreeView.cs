// Stands in for RikTheVeggie.TriStateTreeView, an outside tree view control with three-state
// check boxes, that can't be had here. Only what REU_LIST uses: the three-state boxes, the style
// property and IsIgnoreClickAction.
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RikTheVeggie
{
    /// <summary>
    /// A TreeView whose nodes carry a check box with three states: unchecked, checked and mixed.
    /// Checking or clearing a node does the same to all its descendants, and each parent becomes
    /// checked, unchecked or mixed after its children. node.Checked is true only for checked
    /// nodes. The boxes are the node images (index 0 unchecked, 1 checked, 2 mixed), drawn at run
    /// time, because Mono's own check boxes show only two states.
    /// </summary>
    public class TriStateTreeView : TreeView
    {
        public enum TriStateStyles
        {
            Standard
        }

        private const int STATE_UNCHECKED = 0;
        private const int STATE_CHECKED = 1;
        private const int STATE_MIXED = 2;

        public TriStateStyles TriStateStyleProperty { get; set; }

        /// <summary>
        /// True while the control itself sets the boxes of the descendants and parents of the node
        /// the user (or the code) checked. AfterCheck is raised for each of those nodes too.
        /// </summary>
        public bool IsIgnoreClickAction { get; private set; }

        public TriStateTreeView()
        {
            ImageList = new ImageList();
            for (int state = STATE_UNCHECKED; state <= STATE_MIXED; state++)
            {
                Bitmap bmp = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    CheckBoxRenderer.DrawCheckBox(g, new Point(1, 1), state == STATE_CHECKED ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
                    if (state == STATE_MIXED)
                    {
                        g.FillRectangle(Brushes.Black, 4, 4, 7, 7);
                    }
                }
                ImageList.Images.Add(bmp);
            }
            // Nodes that were never checked show the unchecked box.
            ImageIndex = STATE_UNCHECKED;
            SelectedImageIndex = STATE_UNCHECKED;
        }

        /// <summary>
        /// A click on the box toggles it. A mixed box is not checked, so it becomes checked.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button == MouseButtons.Left && HitTest(e.Location).Location == TreeViewHitTestLocations.Image)
            {
                e.Node.Checked = !e.Node.Checked;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (IsIgnoreClickAction)
            {
                base.OnAfterCheck(e);
                return;
            }

            SetState(e.Node, e.Node.Checked ? STATE_CHECKED : STATE_UNCHECKED);
            base.OnAfterCheck(e);

            IsIgnoreClickAction = true;
            SetChildren(e.Node);
            for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
            {
                int state = STATE_UNCHECKED;
                for (int i = 0; i < parent.Nodes.Count; i++)
                {
                    int child_state = GetState(parent.Nodes[i]);
                    if (i == 0)
                    {
                        state = child_state;
                    }
                    else if (child_state != state)
                    {
                        state = STATE_MIXED;
                    }
                }
                SetState(parent, state);
                parent.Checked = state == STATE_CHECKED;
            }
            IsIgnoreClickAction = false;
        }

        private void SetChildren(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                SetState(child, node.Checked ? STATE_CHECKED : STATE_UNCHECKED);
                child.Checked = node.Checked;
                SetChildren(child);
            }
        }

        private static int GetState(TreeNode node)
        {
            return node.ImageIndex < 0 ? STATE_UNCHECKED : node.ImageIndex;
        }

        private static void SetState(TreeNode node, int state)
        {
            node.ImageIndex = state;
            node.SelectedImageIndex = state;
        }
    }
}
