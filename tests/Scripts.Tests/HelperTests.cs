/*
 * Tests the helper types and extension methods: the keyboard item selector, Coroutine<T>, the
 * closest-collider search, the byte, float and string extensions, Unloop and the static Events
 * bus. xUnit's Assert.Throws<T> demands the exact exception type, so where plain Exception is
 * expected, a subclass would fail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class HelperTests : SceneTest
{
    [Fact]
    public void KeyboardItemListSelectorMovesWithinItsItems()
    {
        // Looping: the first Next lands on 0, Previous from 0 wraps to 2, Next from 2 wraps to 0,
        // and index 3 of three items wraps to 0.
        KeyboardItemListSelector looping = new KeyboardItemListSelector();
        looping.SetItemCount(3);
        looping.Next();
        Assert.Equal(0, looping.SelectedIndex);
        looping.Previous();
        Assert.Equal(2, looping.SelectedIndex);
        looping.Next();
        Assert.Equal(0, looping.SelectedIndex);
        looping.SelectedIndex = 3;
        Assert.Equal(0, looping.SelectedIndex);

        // Bounded: Previous at 0 stays at 0, index 5 and then Next give 2, the last, and shrinking
        // to two items pulls 2 down to 1.
        KeyboardItemListSelector bounded = new KeyboardItemListSelector(false);
        bounded.SetItemCount(3);
        bounded.Previous();
        Assert.Equal(0, bounded.SelectedIndex);
        bounded.SelectedIndex = 5;
        bounded.Next();
        Assert.Equal(2, bounded.SelectedIndex);
        bounded.SetItemCount(2);
        Assert.Equal(1, bounded.SelectedIndex);

        // With an EventSystem that has nothing selected, Next leaves the index at 0 and
        // CanInteract is false; once an object is selected, Next moves on.
        EventSystem eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        looping.Next();
        Assert.Equal(0, looping.SelectedIndex);
        Assert.False(looping.CanInteract());
        eventSystem.SetSelectedGameObject(new GameObject("item"));
        looping.Next();
        Assert.Equal(1, looping.SelectedIndex);
        Assert.True(looping.CanInteract());
    }

    /// <summary>
    /// Yields null and then 42; the test expects Result to be 42.
    /// </summary>
    static IEnumerator answer()
    {
        yield return null;
        yield return 42;
    }

    static IEnumerator fail()
    {
        yield return null;
        throw new InvalidOperationException("broken");
    }

    [Fact]
    public void CoroutineOfTHoldsTheResultOfItsMethod()
    {
        MonoBehaviour runner = new GameObject("runner").AddComponent<DestroyThisWhenInvisible>();

        Coroutine<int> started = runner.StartCoroutine<int>(answer());
        Coroutine<int> failing = runner.StartCoroutine<int>(fail());
        Coroutine<int> paused = runner.StartCoroutine<int>(answer());
        // paused is started and then paused, and created is never started, so neither has ended
        // after five frames; Run later lets both finish.
        paused.Pause();
        Coroutine<int> created = runner.CreateCoroutine<int>(answer());
        RunFrames(5);
        Assert.True(started.HasEnded);
        Assert.Equal(42, started.Result);
        Assert.Throws<InvalidOperationException>(() => failing.Result);
        Assert.False(paused.HasEnded);
        Assert.False(created.HasEnded);

        paused.Run();
        created.Run();
        RunFrames(5);
        Assert.Equal(42, paused.Result);
        Assert.Equal(42, created.Result);
        Assert.Throws<Exception>(() => started.Run());
    }

    /// <summary>
    /// The object sits at (x, 0, 0) on the given layer, and the BoxCollider keeps its default size
    /// of 1, so the box spans x - 0.5 to x + 0.5.
    /// </summary>
    static BoxCollider box(string name, float x, int layer = 0)
    {
        GameObject gameObject = new GameObject(name) { layer = layer };
        gameObject.transform.position = new Vector3(x, 0f, 0f);
        return gameObject.AddComponent<BoxCollider>();
    }

    [Fact]
    public void GetClosestColliderFindsTheNearestOther()
    {
        BoxCollider self = box("self", 0f);
        BoxCollider near = box("near", 3f);
        BoxCollider far = box("far", 6f, 1);

        // self, at 0, is never returned even though it is nearest. Lowering the second argument
        // from 20 to 2 finds nothing. Under mask 1 << 1, only far, on layer 1, qualifies: it is
        // missed with 4 and found with 20.
        Assert.Same(near, self.GetClosestCollider(1f, 20f, 2f));
        Assert.Null(self.GetClosestCollider(1f, 2f, 2f));
        Assert.Null(self.GetClosestCollider(1f, 4f, 2f, 1 << 1));
        Assert.Same(far, self.GetClosestCollider(1f, 20f, 2f, 1 << 1));
        Assert.Same(far, self.GetClosestCollider(1f, 20f, 2f, c => c.gameObject.name == "far"));
        Assert.Same(near, self.GetClosestCollider(1f, 20f, 2f, c => true));
    }

    [Fact]
    public void ByteExtensionsSetAndUnsetBits()
    {
        byte b = 0;
        // b changes in place, so SetBit takes the byte by reference; bits 2 and 5 give 4 + 32 =
        // 36.
        b.SetBit(2);
        b.SetBit(5);
        Assert.Equal(36, b);
        b.UnsetBit(2);
        Assert.False(b.IsBitSet(2));
        Assert.True(b.IsBitSet(5));
    }

    [Fact]
    public void FloatExtensionsRemapAndCompare()
    {
        // 5 lies halfway through 0..10, so it maps halfway through 100..200, to 150.
        Assert.Equal(150f, 5f.Remap(0f, 10f, 100f, 200f));
        Assert.True(1f.Approximately(1.0005f));
        Assert.False(1f.Approximately(1.01f));
    }

    [Fact]
    public void StringExtensionsMatchPrefixAndSuffix()
    {
        Assert.True("hello".StartsWithFast("he"));
        Assert.False("hello".StartsWithFast("hex"));
        Assert.False("he".StartsWithFast("hello"));
        Assert.True("hello".EndsWithFast("lo"));
        Assert.False("hello".EndsWithFast("la"));
        Assert.False("lo".EndsWithFast("hello"));
    }

    [Fact]
    public void UnloopThrowsPastItsMax()
    {
        Unloop loop = new Unloop(2);
        Assert.True(loop.Increment());
        loop++;
        Assert.Throws<Exception>(() => loop++);
    }

    [Fact]
    public void EventsReachListenersUntilRemoved()
    {
        List<KeyboardItemSelectionEvent> first = new List<KeyboardItemSelectionEvent>();
        List<KeyboardItemSelectionEvent> second = new List<KeyboardItemSelectionEvent>();
        KeyboardItemSelectionEvent ev = new KeyboardItemSelectionEvent();
        KeyboardItemSelectionEvent later = new KeyboardItemSelectionEvent();

        Events.AddListener<KeyboardItemSelectionEvent>(first.Add);
        Events.AddListener<KeyboardItemSelectionEvent>(second.Add);
        Events.Raise(ev);
        // A fresh first.Add delegate still removes the listener, because delegates with the same
        // target and method are equal. So first sees only ev, while second sees both events.
        Events.RemoveListener<KeyboardItemSelectionEvent>(first.Add);
        Events.Raise(later);
        // Events is static, so the test removes its listeners to leave none behind for later
        // tests.
        Events.RemoveListener<KeyboardItemSelectionEvent>(second.Add);

        Assert.Equal(new[] { ev }, first);
        Assert.Equal(new[] { ev, later }, second);
    }
}
