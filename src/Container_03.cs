/*
 * A container with its own static object id. Falling, health, explosion and drops all come from
 * BaseContainer, and the given item list is what it drops when destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
namespace QuavaVan {
    public class Container_03 : BaseContainer {
        private const int ContainerId = 269484800;

        public Container_03(
            Transform transform, 
            int uid, 
            int dropSubGroupId, 
            List<int> items, 
            int configId, 
            bool isOnLand) : base(
                transform, 
                ContainerId, 
                uid, 
                dropSubGroupId, 
                items, 
                configId, 
                isOnLand) {
        }
    }
}
