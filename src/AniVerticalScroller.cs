/*
 * Animates frames into and out of a vertical, name-sorted list, on top of the drag scrolling of
 * VerticalScrollerBase. AddAvatar and WaitForRemoveAvatar only queue frames. Each Tick then
 * advances the head of one queue through a timed series of phases, driven by the delta time, and
 * skips the base drag handling while it does. A removal starts only when no add is in flight, and
 * an add starts only when the remove queue is empty, so the two never overlap. Frames being
 * animated have their mesh shaders swapped and Flashers attached, which are played every Tick and
 * undone in the last phase. ForceAdd and ForceRemove change the list at once, without animation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    public class AniVerticalScroller : VerticalScrollerBase
    {
        /// <summary>
        /// World positions the new frame moves between in the expand phase: from 300 units up, down
        /// to y 0, both at z 190.
        /// </summary>
        protected static readonly Vector3 ADD_FRAME_INIT_POS = new Vector3(0f, 300f, 190f);

        protected static readonly Vector3 ADD_FRAME_STAY_POS = new Vector3(0f, 0f, 190f);
        /// <summary>
        /// Scale the new frame is shown at while it flies in and stays; the promote phase brings it
        /// back to 1.
        /// </summary>
        protected const float ADD_FRAME_INIT_SCALE = 1.2f;

        /// <summary>
        /// Phase lengths in seconds. An add runs expand (0.4), stay (1) and promote (0.6), so it
        /// ends once mAddTime passes 2.
        /// </summary>
        protected const float ADD_EXPAND_TIME = 0.4f;

        protected const float ADD_STAY_TIME = 1f;

        protected const float ADD_PROMOTE_TIME = 0.6f;

        /// <summary>
        /// A removal runs shrink (0.4) and promote (0.6), so it ends once mRemoveTime passes 1.
        /// </summary>
        protected const float REMOVE_SHRINK_TIME = 0.4f;

        /// <summary>
        /// Vertical pitch between rows: row i sits at local y of minus i times this, at z 200. The
        /// constructor overwrites the default 135.
        /// </summary>
        protected int CHARACTER_TOP = 135;

        protected const float REMOVE_PROMOTE_TIME = 0.6f;

        protected const float FLASH_TIME = 200f;

        /// <summary>
        /// Tint and timing handed to each Flasher on the adding frame's meshes; the cycle count is
        /// applied through SetCycle.
        /// </summary>
        private static readonly Color ADD_FRAME_COLOR = new Color(1f, 0.941f, 0.427f, 1f);
        private const float ADD_FLASH_CYCLE_DELAY = 0.45f;

        private const float ADD_FLASH_PERIOD = 0.1f;

        private const float ADD_FLASH_FADE_TIME = 0.45f;

        private const int ADD_FLASH_CYCLE = 9999;

        /// <summary>
        /// First-in, first-out queue of frames waiting to fly in. Only the head is animated, and it
        /// is popped when its animation ends.
        /// </summary>
        protected List<IVerticalScrollerFrame> mWaitForAddList = new List<IVerticalScrollerFrame>();
        /// <summary>
        /// Head of the add queue while its animation runs, null otherwise. A non-null value also
        /// keeps removals from starting.
        /// </summary>
        private IVerticalScrollerFrame mAddFrame;

        /// <summary>
        /// Seconds since the current add started. It is reset to 0 when the add ends, and
        /// CheckAvatarAction reads it.
        /// </summary>
        private float mAddTime = 0f;

        /// <summary>
        /// Slot the new frame will take: the first row whose name sorts after it, or the list count
        /// if no row does.
        /// </summary>
        private int mAddNewFrameIndex = 0;
        /// <summary>
        /// Frames waiting to be removed, handled first-in, first-out like the add queue.
        /// </summary>
        protected List<IVerticalScrollerFrame> mWaitForRemoveList = new List<IVerticalScrollerFrame>();
        private IVerticalScrollerFrame mRemoveFrame;

        private float mRemoveTime = 0f;

        /// <summary>
        /// Index of mRemoveFrame in ScrollerList. It equals the list count when the frame is not in
        /// the list, and then no row moves and nothing is removed.
        /// </summary>
        private int mRemoveFrameIndex = 0;

        /// <summary>
        /// Root whose renderers carry the add effect, or null for none. Tick checks for null so
        /// that the effect is set up only once per add.
        /// </summary>
        private Transform mAddEffectTransform;

        /// <summary>
        /// Parallel lists: entry i of the meshes, the saved shaders and the flashers all belong to
        /// the same renderer, and the restore loop depends on that.
        /// </summary>
        private List<Component> mAddMeshList = new List<Component>();
        private List<Shader> mAddShaderList = new List<Shader>();
        private List<Flasher> mAddFlasherList = new List<Flasher>();
        /// <summary>
        /// Renderers and flashers of the frame being removed. No original shaders are kept for
        /// them.
        /// </summary>
        private Transform mRemoveEffectTransform;
        private List<Component> mRemoveMeshList = new List<Component>();
        private List<Flasher> mRemoveFlasherList = new List<Flasher>();
        /// <summary>
        /// customCharacterTop is truncated to int and replaces the default row pitch; every other
        /// argument goes to the base constructor.
        /// </summary>
        public AniVerticalScroller(Transform transform, int topY, int left, int right, int top, int bottom, float speedCoefficient, float customCharacterTop) : base(transform, topY, left, right, top, bottom, speedCoefficient)
        {
            CHARACTER_TOP = (int)customCharacterTop;
        }

        /// <summary>
        /// Puts the add effect on every MeshRenderer under transform, after undoing any earlier
        /// effect so the parallel lists start empty. Renderers using the built-in text shader are
        /// dropped, and i is stepped back so the element that slides into slot i is not skipped.
        /// Each other renderer has its shader saved, gets the color-effect shader looked up by
        /// name, and gets a Flasher with the add tint and timing.
        /// </summary>
        private void SetAddMeshShader(Transform transform)
        {
            SetAddMeshShader();
            this.mAddEffectTransform = transform;
            this.mAddMeshList.AddRange(this.mAddEffectTransform.GetComponentsInChildren(typeof(MeshRenderer)));
            for (int i = 0; i < this.mAddMeshList.Count; i++)
            {
                if ((this.mAddMeshList[i] as MeshRenderer).material.shader.name == "GUI/Text Shader")
                {
                    this.mAddMeshList.RemoveAt(i);
                    i--;
                }
                else
                {
                    this.mAddShaderList.Add((this.mAddMeshList[i] as MeshRenderer).material.shader);
                    (this.mAddMeshList[i] as MeshRenderer).material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
                    Flasher flasher = new Flasher(this.mAddMeshList[i] as MeshRenderer, ADD_FRAME_COLOR, ADD_FLASH_CYCLE_DELAY, ADD_FLASH_PERIOD, ADD_FLASH_FADE_TIME, 1, null, 0f, true);
                    flasher.SetCycle(ADD_FLASH_CYCLE);
                    this.mAddFlasherList.Add(flasher);
                }
            }        
        }

        /// <summary>
        /// Undoes the add effect. For each renderer that still exists, Restore is called on its
        /// Flasher and then its saved shader is put back; the Unity bool test skips destroyed
        /// renderers. All three lists are then cleared and the root is nulled, so the next add sets
        /// the effect up again.
        /// </summary>
        private void SetAddMeshShader()
        {
            for (int i = 0; i < this.mAddMeshList.Count; i++)
            {
                var addMesh = (this.mAddMeshList[i] as MeshRenderer);
                if (addMesh)
                {
                    mAddFlasherList[i].Restore();
                    addMesh.material.shader = mAddShaderList[i];
                }
            }
            this.mAddMeshList.Clear();
            this.mAddFlasherList.Clear();
            this.mAddShaderList.Clear();

            this.mAddEffectTransform = null;
        }

        /// <summary>
        /// Puts the remove effect on every MeshRenderer under transform. Unlike the add effect,
        /// text-shader renderers stay in the list and keep their shader, but still get a Flasher.
        /// Each Flasher is built from the renderer's current _Color and a copy of it with alpha 0,
        /// timed by REMOVE_SHRINK_TIME, and CapturePost is called on it.
        /// </summary>
        private void SetRemoveMeshShader(Transform transform)
        {
            SetRemoveMeshShader();

            this.mRemoveEffectTransform = transform;
            this.mRemoveMeshList.AddRange(this.mRemoveEffectTransform.GetComponentsInChildren(typeof(MeshRenderer)));
            for (int i = 0; i < this.mRemoveMeshList.Count; i++)
            {
                if ((this.mRemoveMeshList[i] as MeshRenderer).material.shader.name != "GUI/Text Shader")
                {
                    (this.mRemoveMeshList[i] as MeshRenderer).material.shader = Shader.Find("lanraRa/Both Side Vertex Lit UI With Color Effect");
                }

                Color color = (this.mRemoveMeshList[i] as MeshRenderer).material.GetColor("_Color");
                Flasher flasher = new Flasher(this.mRemoveMeshList[i] as MeshRenderer, new Color(color.r, color.g, color.b, 0f), REMOVE_SHRINK_TIME, 1000f, 0f, 2, color, 0f, true);
                flasher.CapturePost();
                this.mRemoveFlasherList.Add(flasher);
            }
        }

        /// <summary>
        /// Drops the remove effect's references without touching the materials; by then Tick has
        /// left the frame at scale zero.
        /// </summary>
        private void SetRemoveMeshShader()
        {
            this.mRemoveMeshList.Clear();
            this.mRemoveFlasherList.Clear();
            this.mRemoveEffectTransform = null;
        }

        /// <summary>
        /// Runs one step of at most one animation, or the base drag handling when neither queue has
        /// work. The flashers are played on every call in any case.
        /// </summary>
        public override void Tick()
        {
            // A removal only begins or continues while no add is in flight, so an add that has
            // already started always finishes first.
            if (this.mWaitForRemoveList.Count != 0 && this.mAddFrame == null)
            {
                if (this.mRemoveFrame == null)
                {
                    // The lookup is by reference. If the frame is not in the list, the loop leaves
                    // the index at the count.
                    this.mRemoveFrame = mWaitForRemoveList[0];
                    for (this.mRemoveFrameIndex = 0; this.mRemoveFrameIndex < this.ScrollerList.Count; this.mRemoveFrameIndex++)
                    {
                        if (mRemoveFrame == ScrollerList[mRemoveFrameIndex])
                            break;
                    }
                }
                mRemoveTime += Time.deltaTime;
                // Shrink phase: nothing moves here; the remove effect is set up on the first call.
                if (mRemoveTime < REMOVE_SHRINK_TIME)
                {
                    if (mRemoveEffectTransform == null)
                    {
                        SetRemoveMeshShader(mRemoveFrame.GetTransform());
                    }
                }
                else if (mRemoveTime < REMOVE_SHRINK_TIME + REMOVE_PROMOTE_TIME)
                {
                    // Promote phase: the frame is hidden and each row below it slides up one slot.
                    // At mRemoveTime 0.7 the percent is 1 - 0.3 / 0.6 = 0.5, so with a pitch of
                    // 135, row 3 sits halfway from y -405 to -270, at -337.5.
                    mRemoveFrame.GetTransform().localScale = Vector3.zero;
                    float removePromotePercent = 1f - (mRemoveTime - REMOVE_SHRINK_TIME) / REMOVE_PROMOTE_TIME;
                    for (int i = mRemoveFrameIndex + 1; i < this.ScrollerList.Count; i++)
                    {
                        this.ScrollerList[i].GetTransform().localPosition = Vector3.Lerp(new Vector3(0f, (float)(i * -CHARACTER_TOP), 200f), new Vector3(0f, (float)((i - 1) * -CHARACTER_TOP), 200f), 1f - removePromotePercent);
                    }
                }
                else
                {
                    // Final step: the row is taken out, the rows from its index snap to their
                    // exact slots, and the queue head is popped. The total height is recomputed
                    // from the count, so the base clamping sees the shorter list.
                    if (mRemoveEffectTransform)
                    {
                        SetRemoveMeshShader();
                    }
                    mRemoveFrame.GetTransform().localScale = Vector3.zero;
                    if (this.ScrollerList.Count > mRemoveFrameIndex)
                    {
                        this.ScrollerList.RemoveAt(mRemoveFrameIndex);
                    }
                    for (int i = mRemoveFrameIndex; i < this.ScrollerList.Count; i++)
                    {
                        this.ScrollerList[i].GetTransform().localPosition = new Vector3(0f, (float)(i * -CHARACTER_TOP), 200f);
                    }
                    if (this.mWaitForRemoveList.Count > 0)
                        this.mWaitForRemoveList.RemoveAt(0);

                    mScrollerTotalHeight = this.ScrollerList.Count * CHARACTER_TOP;
                    mRemoveFrame = null;
                    mRemoveTime = 0;
                }
            }
            else if (this.mWaitForAddList.Count != 0)
            {
                // The insertion index is fixed once, when the add starts, using culture-aware
                // string.Compare on GetName. That keeps the list in name order as long as it
                // already was.
                if (this.mAddFrame == null)
                {
                    this.mAddFrame = this.mWaitForAddList[0];
                    for (this.mAddNewFrameIndex = 0; this.mAddNewFrameIndex < this.ScrollerList.Count; this.mAddNewFrameIndex++)
                    {
                        if (string.Compare(mAddFrame.GetName(), ScrollerList[mAddNewFrameIndex].GetName()) < 0)
                            break;
                    }
                }
                this.mAddTime += Time.deltaTime;
                if (this.mAddTime < ADD_EXPAND_TIME)
                {
                    // Expand phase: an ease-out cubic, 1 - (1 - t)^3 with t = mAddTime / 0.4. At
                    // mAddTime 0.2 the percent is 0.5 and the factor 1 - 0.125 = 0.875, which puts
                    // the frame at y 300 - 0.875 * 300 = 37.5.
                    float addExpandPercent = 1f - this.mAddTime / ADD_EXPAND_TIME;
                    float scale = -1f * addExpandPercent * addExpandPercent * addExpandPercent + 1f;
                    this.mAddFrame.GetTransform().localScale = Vector3.one * ADD_FRAME_INIT_SCALE;
                    this.mAddFrame.GetTransform().position = Vector3.Lerp(ADD_FRAME_INIT_POS, ADD_FRAME_STAY_POS, scale);
                    if (this.mAddEffectTransform == null)
                    {
                        SetAddMeshShader(mAddFrame.GetTransform());
                    }
                }
                else if (this.mAddTime < ADD_EXPAND_TIME + ADD_STAY_TIME)
                {
                    // Stay phase: the frame holds at the stay point while the list scrolls its
                    // target slot into view. posY is the slot's world y. If it is above
                    // mScrollerTopY or below the mirrored bottom limit, the list y eases toward
                    // the value that puts the slot on that limit, closing 6 * deltaTime of the gap
                    // each frame.
                    Vector3 curPos = this.ListTransform.position;
                    var posY = curPos.y + mAddNewFrameIndex * -CHARACTER_TOP;
                    if (posY > this.mScrollerTopY)
                    {
                        TransformExtension.SetY(this.ListTransform, Mathf.Lerp(this.ListTransform.position.y, this.mScrollerTopY - (mAddNewFrameIndex * -CHARACTER_TOP), 6f * Time.deltaTime));
                    }
                    else if (posY < this.mScrollerBottom + this.mScrollerTop - this.mScrollerTopY)
                    {
                        TransformExtension.SetY(this.ListTransform, Mathf.Lerp(this.ListTransform.position.y, this.mScrollerBottom + this.mScrollerTop - this.mScrollerTopY - (mAddNewFrameIndex * -CHARACTER_TOP), 6f * Time.deltaTime));
                    }

                    this.mAddFrame.GetTransform().localScale = Vector3.one * ADD_FRAME_INIT_SCALE;
                    this.mAddFrame.GetTransform().position = ADD_FRAME_STAY_POS;
                }
                else if (this.mAddTime < ADD_EXPAND_TIME + ADD_STAY_TIME + ADD_PROMOTE_TIME)
                {
                    // Promote phase: the percent runs from 1 to 0 over 0.6 s. The blend -3p^3 +
                    // 2p^2 + 1 is 0 at p = 1 and 1 at p = 0, so the scale goes from 1.2 to 1 with
                    // a small dip on the way: at p = 0.5 the blend is 1.125, which gives a scale
                    // of 0.975.
                    float addPromotePercent = 1f - (this.mAddTime - ADD_EXPAND_TIME - ADD_STAY_TIME) / ADD_PROMOTE_TIME;
                    float scale = -3f * addPromotePercent * addPromotePercent * addPromotePercent + 2f * addPromotePercent * addPromotePercent + 1f;
                    this.mAddFrame.GetTransform().localScale = Vector3.one * ((1f - scale) * ADD_FRAME_INIT_SCALE + scale * 1f);
                    // The start point subtracts the list's world position from the stay point,
                    // turning it into an offset from the list; the end point is the slot's local
                    // position. Rows from the slot down slide one pitch lower to open the gap.
                    this.mAddFrame.GetTransform().localPosition = Vector3.Lerp(ADD_FRAME_STAY_POS - ListTransform.position, new Vector3(0f, mAddNewFrameIndex * -CHARACTER_TOP, 200f), 1f - addPromotePercent);
                    for (int i = this.mAddNewFrameIndex; i < this.ScrollerList.Count; i++)
                    {
                        this.ScrollerList[i].GetTransform().localPosition = Vector3.Lerp(new Vector3(0f, (float)(i * -CHARACTER_TOP), 200f), new Vector3(0f, (float)((i + 1) * -CHARACTER_TOP), 200f), 1f - addPromotePercent);
                    }
                }
                else
                {
                    // Final step: the effect is undone, the frame is inserted at scale 1, the rows
                    // from its index snap to their exact slots, the queue is popped and the total
                    // height is recomputed.
                    if (mAddEffectTransform)
                    {
                        SetAddMeshShader();
                    }

                    this.ScrollerList.Insert(mAddNewFrameIndex, mAddFrame);
                    this.mAddFrame.GetTransform().localScale = Vector3.one;
                    for (int i = mAddNewFrameIndex; i < this.ScrollerList.Count; i++)
                    {
                        this.ScrollerList[i].GetTransform().localPosition = new Vector3(0f, (float)(i * -CHARACTER_TOP), 200f);
                    }
                    if (this.mWaitForAddList.Count > 0)
                    {
                        this.mWaitForAddList.RemoveAt(0);
                    }
                    mScrollerTotalHeight = this.ScrollerList.Count * CHARACTER_TOP;
                    this.mAddFrame = null;
                    this.mAddTime = 0f;
                }
            }
            else
            {
                base.Tick();
            }

            // Set flash effect
            foreach (var flasher in this.mAddFlasherList)
            {
                // Both lists are emptied when their effect ends, so these loops do nothing between
                // animations.
                flasher.Play();
            }
            foreach (var flasher in this.mRemoveFlasherList)
            {
                flasher.Play();
            }
        }
        /// <summary>
        /// Only queues the frame. It is parented to the list and moved to z -10000, and stays there
        /// until Tick positions it on its turn. The name set used by HaveFrame is not updated.
        /// </summary>
        public void AddAvatar(IVerticalScrollerFrame item)
        {
            item.GetTransform().parent = this.ListTransform;
            TransformExtension.SetZ(item.GetTransform(), -10000f);
            this.mWaitForAddList.Add(item);
        }
        /// <summary>
        /// Inserts the frame at once before the first row whose name sorts after it, then snaps
        /// that row and every later one to its slot. With a pitch of 135, inserting at index 2 of 4
        /// rows moves the old rows 2 and 3 to y -405 and -540. The name set is not updated.
        /// </summary>
        public void ForceAdd(IVerticalScrollerFrame item)
        {
            item.GetTransform().parent = this.ListTransform;
            item.GetTransform().localScale = Vector3.one;
            int index = 0;
            int itemPos = 0;
            for (index = 0; index < this.ScrollerList.Count; index++)
            {
                if (string.Compare(item.GetName(), ScrollerList[index].GetName()) < 0)
                    break;
            }
            this.ScrollerList.Insert(index, item);

            // Set item pos
            for (itemPos = index; itemPos < this.ScrollerList.Count; itemPos++)
            {
                this.ScrollerList[itemPos].GetTransform().localPosition = new Vector3(0f, (float)(itemPos * -CHARACTER_TOP), 200f);
            }
            mScrollerTotalHeight = this.ScrollerList.Count * CHARACTER_TOP;
        }
        /// <summary>
        /// Only queues the frame; it stays in the list and visible until Tick reaches it.
        /// </summary>
        public void WaitForRemoveAvatar(IVerticalScrollerFrame item)
        {
            this.mWaitForRemoveList.Add(item);
        }
        /// <summary>
        /// If the item is not in the list it is taken out of the add queue instead, cancelling its
        /// add animation if that is running.
        /// </summary>
        public void ForceRemove(IVerticalScrollerFrame item)
        {
            int index = 0;
            int itemPos = 0;
            for (index = 0; index < this.ScrollerList.Count; index++)
            {
                if (item == ScrollerList[index])
                {
                    item.GetTransform().localScale = Vector3.zero;
                    break;
                }
            }            
            // If the frame was found, it is hidden and removed, and the rows from its old index
            // move up one slot.
            if (index < this.ScrollerList.Count)
            {
                this.ScrollerList.RemoveAt(index);
            }
            else
            {
                // When the item is the frame being animated in, the relayout starts from its
                // planned slot, which snaps rows pushed down by a running promote phase back into
                // place. Otherwise the index stays at the count and no row moves.
                if (item == this.mAddFrame)
                {
                    if (mAddEffectTransform)
                    {
                        SetAddMeshShader();
                    }
                    this.mAddFrame = null;
                    this.mAddTime = 0f;
                    index = mAddNewFrameIndex;
                }
                item.GetTransform().localScale = Vector3.zero;
                this.mWaitForAddList.Remove(item);
            }


            for (itemPos = index; itemPos < this.ScrollerList.Count; itemPos++)
            {
                this.ScrollerList[itemPos].GetTransform().localPosition = new Vector3(0f, (float)(itemPos * -CHARACTER_TOP), 200f);
            }
            mScrollerTotalHeight = this.ScrollerList.Count * CHARACTER_TOP;
        }
        /// <summary>
        /// True from the first Tick of an add or a removal until its last step resets the timer; a
        /// frame that is only queued does not count.
        /// </summary>
        public bool CheckAvatarAction()
        {
            return this.mAddTime > 0 || this.mRemoveTime > 0;
        }

        // The calls under the names the task and pet pages use: a new frame flies in, a kept
        // one is put in its place at once, and a finished one flies out.
        public void InsertFrame(IVerticalScrollerFrame item) { AddAvatar(item); }
        public void AddToHead(IVerticalScrollerFrame item) { AddAvatar(item); }
        public void AppendFrame(IVerticalScrollerFrame item) { ForceAdd(item); }
        public void AddToRear(IVerticalScrollerFrame item) { ForceAdd(item); }
        public void AddSlot(IVerticalScrollerFrame item) { ForceAdd(item); }
        public void RemoveFrame(IVerticalScrollerFrame item) { WaitForRemoveAvatar(item); }
        public void RemoveFromList(IVerticalScrollerFrame item) { ForceRemove(item); }
        public bool IsAnimating() { return CheckAvatarAction(); }
        public bool IsTouchEffectValid() { return IfRevised(); }
        public bool IsTouchTemp() { return IfRevised(); }
        public bool IsScrollerContainsTouchPos() { return CanRevise(); }
        public bool IsMovable() { return CanRevise(); }
        public void OnDrawGizmosExt() { Gizmos(); }
        public void DrawScrollBoundary() { Gizmos(); }
    }
}
