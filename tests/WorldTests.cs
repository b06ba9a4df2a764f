/*
 * Builds each world by hand from bare GameObjects instead of loading a scene. Make adds one
 * component to a new tagged object, the test wires that script's fields, steps one frame, and then
 * sends trigger messages or runs more frames. Results are read from plain state: whether an object
 * is active, whether an Animation is playing, or the value held in a component's field. "Player"
 * on the collider and "player" on the bike differ only by case.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

public class WorldTests : Game
{
    /// <summary>
    /// The new GameObject takes the component type's name, and its tag is "Untagged" unless one is
    /// given.
    /// </summary>
    static T Make<T>(string tag = "Untagged") where T : Component, new()
    {
        GameObject g = new GameObject(typeof(T).Name);
        g.tag = tag;
        return g.AddComponent<T>();
    }

    [Fact]
    public void ObstaclesFallOnTime()
    {
        Collider player = Make<Collider>("Player");
        Animation axes = Make<Animation>("stuntthrough");
        axedropper axeZone = Make<axedropper>();
        barreldrops barrelZone = Make<barreldrops>();
        barrelZone.plate = new GameObject("plate");
        bolderdroper boulderZone = Make<bolderdroper>();
        GameObject[] blocks = new GameObject[6];
        for (int i = 0; i < blocks.Length; i++)
        {
            blocks[i] = new GameObject("block " + i);
        }
        boulderZone.block1 = blocks[0];
        boulderZone.block2 = blocks[1];
        boulderZone.block3 = blocks[2];
        boulderZone.block4 = blocks[3];
        boulderZone.block5 = blocks[4];
        boulderZone.block6 = blocks[5];
        Host.Step(0.02f);

        axeZone.gameObject.SendMessage("OnTriggerEnter", player);
        barrelZone.gameObject.SendMessage("OnTriggerEnter", player);
        // The boulder zone is triggered on exit, while the other two zones are triggered on enter.
        boulderZone.gameObject.SendMessage("OnTriggerExit", player);
        // When each falls, in seconds after the player: plate, axes, then the six blocks.
        float[] expected = { 0.25f, 0.5f, 0.2f, 0.5f, 1.0f, 1.5f, 2.1f, 2.7f };
        // The checks must stay in the same order as expected: the plate counts as fallen once it
        // is inactive, the axes once their animation plays, and then the blocks follow in array
        // order.
        List<Func<bool>> fallen = new List<Func<bool>> { () => !barrelZone.plate.activeInHierarchy, () => axes.isPlaying };
        foreach (GameObject block in blocks)
        {
            // Each foreach iteration has its own block variable, so each lambda checks its own
            // block rather than the last one.
            fallen.Add(() => !block.activeInHierarchy);
        }
        float[] fell = new float[fallen.Count];
        // 150 frames of 0.02 s make 3 s, which covers the last block at 2.7 s.
        for (int frame = 1; frame <= 150; frame++)
        {
            Host.Step(0.02f);
            for (int i = 0; i < fell.Length; i++)
            {
                // Only the first frame counts; 0 means not yet fallen, and no real time can be 0
                // because the first frame is recorded as 0.02.
                if (fell[i] == 0 && fallen[i]()) fell[i] = frame * 0.02f;
            }
        }
        for (int i = 0; i < fell.Length; i++)
        {
            // The window allows one frame late but not early: for 0.5, frames 25 (0.50) and 26
            // (0.52) pass, while 24 (0.48) and 27 (0.54) fail.
            Assert.InRange(fell[i], expected[i] - 0.01f, expected[i] + 0.03f);
        }
    }

    [Fact]
    public void TrackZonesSetCameraDistanceAndSpeed()
    {
        Collider player = Make<Collider>("Player");
        SmoothFollow follow = Make<SmoothFollow>("MainCamera");
        Motorcycle_Controller bike = Make<Motorcycle_Controller>("player");
        cameradistance cameraZone = Make<cameradistance>();
        speed speedZone = Make<speed>();
        Host.Step(0.02f);

        cameraZone.gameObject.SendMessage("OnTriggerStay", player);
        speedZone.gameObject.SendMessage("OnTriggerStay", player);
        // While the player stays inside, the zones set distance 14 and speed 120, and leaving puts
        // back 7 and 55.
        Assert.Equal(14f, follow.distance);
        Assert.Equal(120f, bike.speed);
        cameraZone.gameObject.SendMessage("OnTriggerExit", player);
        speedZone.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Equal(7f, follow.distance);
        Assert.Equal(55f, bike.speed);
    }

    [Fact]
    public void CamerasFollowTheTarget()
    {
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(10, 2, 0);
        target.eulerAngles = new Vector3(0, 90, 0);
        CameraFollow2D flat = Make<CameraFollow2D>();
        flat.target = target;
        flat.transform.position = new Vector3(0, 0, -10);
        SmoothFollow smooth = Make<SmoothFollow>();
        smooth.target = target;
        Host.Step(0.1f);

        // The 2D camera copies the target's x and y but keeps its own z of -10.
        Assert.Equal(new[] { 10f, 2f, -10f }, new[] { flat.transform.position.x, flat.transform.position.y, flat.transform.position.z });
        // Yaw eased from 0 toward 90 by 3 x 0.1, height from 0 toward 7 by 2 x 0.1.
        double yaw = 27 * Math.PI / 180;
        Vector3 at = smooth.transform.position;
        // At a yaw of 27 degrees the camera sits 10 units behind the target: x = 10 - 4.54 ≈ 5.46
        // and z ≈ -8.91, at a height of 7 x 0.2 = 1.4.
        Assert.Equal(10 - 10 * Math.Sin(yaw), at.x, 3);
        Assert.Equal(1.4, at.y, 3);
        Assert.Equal(-10 * Math.Cos(yaw), at.z, 3);
        Assert.Equal(27, smooth.transform.eulerAngles.y, 3);
        // The camera is 0.6 below the target and 10 away, so it pitches up by about 3.43 degrees,
        // which eulerAngles holds as about 356.57.
        Assert.Equal(Math.Atan2(0.6, 10) * 180 / Math.PI, 360 - smooth.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void IntroSkipSpeedsUpBothClipsAndTheButtonGoes()
    {
        skipanim intro = Make<skipanim>();
        intro.anim = Make<Animation>();
        intro.camera = Make<Animation>();
        intro.skipbutton = new GameObject("skip");
        checkSkipButton check = Make<checkSkipButton>();
        check.skip_button = intro.skipbutton;
        Host.Step(0.02f);

        // skip speeds both named clips to 26.
        intro.skip();
        Assert.Equal(26f, intro.anim["main menu button"].speed);
        Assert.Equal(26f, intro.camera["ship main menu"].speed);
        check.CheckSkipButton();
        Assert.True(intro.skipbutton.activeInHierarchy);
        // The switch comes between 13.4 s and 13.6 s after skip: before it, skip_bool is still
        // false and the button still shows.
        Host.Run(13.4f);
        Assert.False(intro.skip_bool);
        Host.Run(0.2f);
        Assert.False(intro.skipbutton.activeInHierarchy);
        Assert.True(intro.skip_bool);
    }

    [Fact]
    public void WaterKeywordsFollowEnabledAndMeshEditsWaitForUpdate()
    {
        GameObject water = new GameObject("water");
        water.AddComponent<WaterBase>();
        Displace displace = water.AddComponent<GerstnerDisplace>();
        // Adding the displacement turns the ON keyword on and the OFF keyword off; disabling it
        // swaps them.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));

        Mesh mesh = new Mesh();
        mesh.vertices = new[] { new Vector3(1, 0, 0) };
        mesh.normals = new[] { new Vector3(0, 1, 0) };
        MeshContainer container = new MeshContainer(mesh);
        // The element is changed in place because array elements of a struct type are variables;
        // the mesh must not see the change until Update writes the container's arrays back.
        container.vertices[0].y = 3;
        container.normals[0].x = 1;
        Assert.Equal(0, mesh.vertices[0].y);
        container.Update();
        Assert.Equal(3, mesh.vertices[0].y);
        Assert.Equal(1, mesh.normals[0].x);
    }
}
