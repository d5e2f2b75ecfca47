/*
 * Checks the gameplay components one at a time in a scene run by the stub engine. Each test builds
 * objects, then either sends a message by name or runs frames through RunFrames, and asserts on
 * what is left. Destruction is checked with == null, which holds because a destroyed Object
 * compares equal to null. Input set before a frame lasts only for that frame, because each engine
 * frame clears presses, the any-key flag and the scroll delta when it ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : SceneTest
{
    [Fact]
    public void DestroyOnCollisionDestroysWhatEntersItsTrigger()
    {
        GameObject trigger = new GameObject("trigger", typeof(BoxCollider), typeof(DestroyOnCollision));
        GameObject other = new GameObject("other", typeof(BoxCollider));

        // The collider goes along as the argument because the engine passes the value to a message
        // method with exactly one parameter.
        trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

        Assert.True(other == null);
        Assert.True(trigger != null);
    }

    [Fact]
    public void DestroyOnParticleSystemEndWaitsForDurationAndLifetime()
    {
        GameObject effect = new GameObject("effect");
        ParticleSystem particles = effect.AddComponent<ParticleSystem>();
        particles.main.duration = 2f;
        particles.main.startLifetime.constant = 1f;
        effect.AddComponent<DestroyOnParticleSystemEnd>();

        // Duration 2 plus start lifetime 1 gives 3: the object has to outlive the first two frames
        // and be gone after the third.
        RunFrames(1, 0.5f);
        RunFrames(1, 2.5f);
        Assert.True(effect != null);
        RunFrames(1, 0.5f);
        Assert.True(effect == null);
    }

    [Fact]
    public void DestroyTargetWhenAnimationEndsWaitsForTheAnimation()
    {
        Animation animation = new GameObject("animation").AddComponent<Animation>();
        animation.Play();
        GameObject target = new GameObject("target");
        DestroyTargetWhenAnimationEnds watcher = new GameObject("watcher").AddComponent<DestroyTargetWhenAnimationEnds>();
        watcher.Target = animation;
        watcher.TargetObject = target;
        // This Animation is never played and is watched with no TargetObject; the asserts show
        // that its own object is destroyed in that case.
        Animation unsetTarget = new GameObject("animation without target object").AddComponent<Animation>();
        new GameObject("second watcher").AddComponent<DestroyTargetWhenAnimationEnds>().Target = unsetTarget;

        RunFrames(2);
        Assert.True(target != null);
        Assert.True(unsetTarget.gameObject == null);

        // Once the watched animation stops, only TargetObject goes; the animation's object stays.
        animation.Stop();
        RunFrames(2);
        Assert.True(target == null);
        Assert.True(animation.gameObject != null);
    }

    [Fact]
    public void DestroyTargetWhenInvisibleDestroysTarget()
    {
        GameObject target = new GameObject("target");
        GameObject watcher = new GameObject("watcher");
        watcher.AddComponent<DestroyTargetWhenInvisible>().Target = target;

        watcher.SendMessage("OnBecameInvisible");

        Assert.True(target == null);
        Assert.True(watcher != null);
    }

    [Fact]
    public void DestroyThisWhenInvisibleDestroysItself()
    {
        GameObject self = new GameObject("self", typeof(DestroyThisWhenInvisible));

        self.SendMessage("OnBecameInvisible");

        Assert.True(self == null);
    }

    [Fact]
    public void DontDestroyOnLoadKeepsItsObjectThroughASceneLoad()
    {
        GameObject kept = new GameObject("kept", typeof(DontDestroyOnLoad));
        GameObject other = new GameObject("other");

        SceneManager.LoadScene("Next");

        Assert.True(kept != null);
        Assert.True(other == null);
    }

    [Fact]
    public void KeyboardAndMouseSwitcherFollowsTheLastDevice()
    {
        Input.mousePresent = true;
        GameObject switcher = new GameObject("switcher");
        GraphicRaycaster raycaster = switcher.AddComponent<GraphicRaycaster>();
        raycaster.enabled = false;
        switcher.AddComponent<KeyboardAndMouseSwitcher>().raycaster = raycaster;

        RunFrames(1);
        Assert.True(raycaster.enabled);
        // PressMouseButton also sets anyKeyDown, yet the raycaster stays on, so a button press
        // counts as mouse use.
        Input.PressMouseButton(1);
        RunFrames(1);
        Assert.True(raycaster.enabled);

        Input.anyKeyDown = true;
        RunFrames(1);
        Assert.False(raycaster.enabled);
        // A new mouse position counts as mouse use; endFrame never resets the position, so it
        // stays (10, 10) from here on.
        Input.mousePosition = new Vector3(10f, 10f, 0f);
        RunFrames(1);
        Assert.True(raycaster.enabled);

        // The key flag is cleared after the first of these two frames, yet the raycaster stays
        // off, so the choice holds until the other device is used.
        Input.anyKeyDown = true;
        RunFrames(2);
        Assert.False(raycaster.enabled);
        Input.PressMouseButton(0);
        RunFrames(1);
        Assert.True(raycaster.enabled);

        Input.anyKeyDown = true;
        RunFrames(1);
        // A scroll alone switches back to the mouse.
        Input.mouseScrollDelta = new Vector2(0f, 1f);
        RunFrames(1);
        Assert.True(raycaster.enabled);
    }

    [Fact]
    public void MouseEffectsSpawnsTheEffectWhereTheLeftButtonIsReleased()
    {
        Camera camera = new GameObject("camera").AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.pixelWidth = 200;
        camera.pixelHeight = 100;
        ParticleSystem effect = new GameObject("effect").AddComponent<ParticleSystem>();
        MouseEffects mouseEffects = new GameObject("mouse effects").AddComponent<MouseEffects>();
        mouseEffects.transform.position = new Vector3(1f, 1f, 0f);
        Engine.SetSerializedField(mouseEffects, "mouseClickEffect", effect);
        Engine.SetSerializedField(mouseEffects, "effectCamera", camera);
        // Traced through the stub camera: x = 0 + (150 - 100) * 2 * 5 / 100 = 5 and y = 0 + (75 -
        // 50) * 2 * 5 / 100 = 2.5, the asserted spot.
        Input.mousePosition = new Vector3(150f, 75f, 0f);

        // The press alone must spawn nothing; the copy appears only in the frame of the release,
        // as a child of the MouseEffects object.
        Input.PressMouseButton(0);
        RunFrames(1);
        Assert.Equal(0, mouseEffects.transform.childCount);

        Input.ReleaseMouseButton(0);
        RunFrames(1);
        Transform copy = mouseEffects.transform.GetChild(0);
        Assert.Equal(1, mouseEffects.transform.childCount);
        Assert.NotSame(effect, copy.GetComponent<ParticleSystem>());
        Assert.Equal(new Vector3(5f, 2.5f, 0f), copy.position);
    }

    [Fact]
    public void ScaleSetterFollowsTheRectSize()
    {
        GameObject image = new GameObject("image", typeof(RectTransform), typeof(ScaleSetterBasedOnUIRectSize));
        RectTransform rectTransform = (RectTransform)image.transform;
        // The scale must take width and height from sizeDelta, keep z at 1, and follow a later
        // resize.
        rectTransform.sizeDelta = new Vector2(4f, 2f);

        RunFrames(1);
        Assert.Equal(new Vector3(4f, 2f, 1f), rectTransform.localScale);

        rectTransform.sizeDelta = new Vector2(3f, 5f);
        RunFrames(1);
        Assert.Equal(new Vector3(3f, 5f, 1f), rectTransform.localScale);
    }
}
