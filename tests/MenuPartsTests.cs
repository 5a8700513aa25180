using UnityEngine;
using Xunit;

namespace QuavaVan.Tests
{
    // The general dialogs' base: how a dialog comes in, refuses input while it scales, and closes.
    [Collection("StandIn")]
    public class MenuPartsTests
    {
        public MenuPartsTests() { StandIn.Reset(); }

        [Fact]
        public void DialogScalesInThenClosesAndIsRemoved()
        {
            GameObject go = new GameObject("Dialog");
            MonoDialogBase dialog = go.AddComponent<MonoDialogBase>();
            StandIn.Frame(0.1f);
            // While the in tween runs the dialog takes no input.
            Assert.False(dialog.IsActive());
            for (int i = 0; i < 9; i++) StandIn.Frame(0.1f);
            Assert.True(dialog.IsActive());
            Assert.True(Vector3.Distance(Vector3.one, go.transform.localScale) < 1e-4f);

            dialog.Destroy();
            StandIn.Frame(0.1f);
            Assert.True(dialog.IsTweenOut());
            Assert.False(dialog.IsActive());
            Assert.NotNull(GameObject.Find("Dialog"));
            for (int i = 0; i < 9; i++) StandIn.Frame(0.1f);
            Assert.Null(GameObject.Find("Dialog"));
        }
    }
}
