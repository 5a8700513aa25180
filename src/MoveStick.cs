/*
 * Joystick that forwards its angle to a SimpleController. Whenever the base stick calls
 * __UpdateTransform, the modified angle is truncated to an int and passed to SetAngle, which also
 * marks the controller as moving.
 */
using UnityEngine;

namespace QuavaVan {
    public class MoveStick : SimpleJoyStickBase {
        private SimpleController controller;

        public MoveStick(Transform mirrorNormalPanel,
            Transform mirrorClickPanel,
            int panelDiameter,
            int maxDistance,
            SimpleController simplecontroller)
            : base(mirrorNormalPanel, mirrorClickPanel, panelDiameter, maxDistance) {
            this.controller = simplecontroller;
        }

        protected override void __UpdateTransform() {
            this.controller.SetAngle((int) base.__GetModifiedAngle());
        }
    }
}
