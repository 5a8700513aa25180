using System.Collections.Generic;
using UnityEngine;

namespace QuavaVan
{
    /// <summary>
    /// The egg machine page of the machine tab: one frame a machine tier (low, mid, high, VIP), the
    /// page prefab's children LowMachine ... VipMachine at the places the prefab gives them, stepped
    /// each frame; a frame's tap opens its tier's draw dialog. The tab sends the machine sync after
    /// Init and closes the page when another tab is shown.
    /// </summary>
    public class MonoMachinePageManager : MonoBehaviour
    {
        private static readonly string[] MACHINE_NAMES = { "LowMachine", "MidMachine", "HighMachine", "VipMachine" };
        private List<MachineFrame> machineFrameList = new List<MachineFrame>();

        public void Init()
        {
            for (int i = 0; i < MACHINE_NAMES.Length; i++)
            {
                this.machineFrameList.Add(new MachineFrame(base.transform.Find(MACHINE_NAMES[i]).gameObject, MachineFrame.LOW_MACHINE + i));
            }
        }

        public void FixedUpdate()
        {
            for (int i = 0; i < this.machineFrameList.Count; i++)
            {
                this.machineFrameList[i].FixedUpdate();
            }
        }

        public void OnDrawGizmos()
        {
            for (int i = 0; i < this.machineFrameList.Count; i++)
            {
                this.machineFrameList[i].DebugDraw();
            }
        }

        public void Destroy()
        {
            for (int i = 0; i < this.machineFrameList.Count; i++)
            {
                this.machineFrameList[i].Destroy();
            }
            Object.Destroy(gameObject);
        }
    }
}
