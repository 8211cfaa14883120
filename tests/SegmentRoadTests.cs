/*
 * Covers how road segments are supplied and placed. Repositories hand out segment copies level by
 * level or at random. The legacy spawner lays segments ahead of the player and culls them behind.
 * Areal activation shows, waits on and retires objects around a reference transform. The clone
 * loader copies whole segment scenes over several frames for the scene-based repositories and the
 * preloader flow. Seg builds inactive segments whose elements are reparented under them and listed
 * in RoadElements, and At places objects along x. Fields are injected by name and holders
 * activated only after wiring, with Frames letting the frame-spread work finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALDETRO.CloneAsync;
using GALDETRO.GamePlay;
using GALDETRO.GamePlay.ArealActivation;
using GALDETRO.GamePlay.CloneRoadSegment;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.RoadLine;
using GALDETRO.GamePlay.RoadLine.RoadSegmentsScene;
using GALDETRO.GamePlay.RoadLine.SegmentsReposity;
using GALDETRO.GamePlay.RoadLine.SegmentsReposity.RoadSegmentsScene;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace GALDETRO.Tests
{
    public class SegmentRoadTests : EngineTest
    {
        [Fact]
        public void RepositoriesGoLevelByLevelOrPickAtRandomAndHandOutCopies()
        {
            RoadSegment a = Seg("A", 1), b = Seg("B", 2), c = Seg("C", 3), d = Seg("D", 4);
            GameObject holder = Inactive("Reposities");
            EndlessRoadSegments endless = holder.AddComponent<EndlessRoadSegments>();
            Set(endless, "firstExtremeLevel", 2);
            // There are two level-0 groups and one level-2 group, with firstExtremeLevel 2, so
            // only the level-2 group counts as extreme.
            endless.RoadSegmentsGroups.AddRange(new[] { Group(0, a, b), Group(0, c), Group(2, d) });
            RandomRoadSegments random = holder.AddComponent<RandomRoadSegments>();
            Set(random, "roadSegmentsGroup", Group(0, a, b));
            holder.SetActive(true);

            string order = string.Concat(Enumerable.Range(0, 7).Select(i => endless.NextRoadSegment().SegmentLength));
            // The two level-0 groups come first in either order, as 12 then 3 or 3 then 12, and
            // within a group the segment order is kept. After them, the extreme group repeats: D,
            // length 4, from then on.
            Assert.True(order == "1234444" || order == "3124444", order);
            // An extreme level below every group's makes all levels extreme, one above makes the last.
            GameObject bounds = Inactive("ExtremeBounds");
            EndlessRoadSegments allExtreme = bounds.AddComponent<EndlessRoadSegments>(), lastExtreme = bounds.AddComponent<EndlessRoadSegments>();
            allExtreme.RoadSegmentsGroups.AddRange(new[] { Group(1, c), Group(2, d) });
            Set(lastExtreme, "firstExtremeLevel", 5);
            lastExtreme.RoadSegmentsGroups.AddRange(new[] { Group(0, c), Group(2, d) });
            bounds.SetActive(true);
            // Over 40 draws both extreme groups, lengths 3 and 4, appear.
            Assert.Equal(new[] { 3f, 4f }, Enumerable.Range(0, 40).Select(i => allExtreme.NextRoadSegment().SegmentLength).Distinct().OrderBy(l => l));
            // With firstExtremeLevel 5 above every group, only the last group is extreme. C is
            // handed out once, then D for the other 31 draws.
            Assert.Equal("34" + new string('4', 30), string.Concat(Enumerable.Range(0, 32).Select(i => lastExtreme.NextRoadSegment().SegmentLength)));

            RoadSegment[] picks = Enumerable.Range(0, 20).Select(i => random.NextRoadSegment()).ToArray();
            Assert.Equal(new[] { 1f, 2f }, picks.Select(p => p.SegmentLength).Distinct().OrderBy(l => l));
            // Random picks cover both lengths, and each is a copy named with (Clone), never the
            // original a or b.
            Assert.All(picks, p => Assert.True(p != a && p != b && p.name.EndsWith("(Clone)")));
        }

        [Fact]
        public void LegacySpawnerLaysTheStoryRoadUntilAPetSummonerAndCullsBehind()
        {
            GameSetting.CurrentSetting = ScriptableObject.CreateInstance<GameSetting>();
            GameSetting.CurrentSetting.GameMode = GameMode.Story;
            GameSetting.CurrentSetting.StoryId = 1;
            GameObject player = new GameObject("Player");
            // The player is the areal reference, so the copied coin shows only once the player
            // moves near it.
            ArealGlobal(player.transform);

            GameObject coin = At("Coin", 1);
            RoadSegment a = Seg("A", 4, coin);
            a.ArealActivationObjects.Add(Areal(coin));
            GameObject pet = At("Pet", 2);
            pet.AddComponent<PetSummoner>();
            RoadSegment b = Seg("B", 10, pet);
            // B holds a PetSummoner, and the story road stops after B: only two segments get laid.
            b.CheckPetSommoner();

            GameObject roadLine = Inactive("RoadLine");
            roadLine.transform.position = new Vector3(0, -2, 0);
            // The road line follows the player on x but keeps its own y of −2, which is the y
            // every spawned segment gets.
            ObjectFollowerSimple follower = roadLine.AddComponent<ObjectFollowerSimple>();
            follower.TargetTransform = player.transform;
            follower.FollowPositonY = false;
            RoadLineController road = roadLine.AddComponent<RoadLineController>();
            roadLine.SetActive(true);

            GameObject spawnerObject = Inactive("Spawner");
            LegacyRoadSegmentsSpawner spawner = spawnerObject.AddComponent<LegacyRoadSegmentsSpawner>();
            Set(spawner, "playerTransform", player.transform);
            Set(spawner, "roadLineController", road);
            RoadSegmentRepositySetter setter = spawnerObject.AddComponent<RoadSegmentRepositySetter>();
            RoadSegmentsReposity story = Repeated("Story1", a, b), other = Repeated("Test");
            foreach (string field in new[] { "tutorialReposity", "endlessReposity", "testReposity" })
            {
                Set(setter, field, Repeated(field));
            }
            ((List<RoadSegmentsReposity>)Get(setter, "storyReposities")).AddRange(new[] { other, story });
            spawnerObject.SetActive(true);
            Frames(1);

            var spawned = (List<RoadSegment>)Get(spawner, "spawnedSegments");
            Assert.True(story.gameObject.activeSelf && other == null && (RoadSegmentsReposity)Get(setter, "testReposity") == null);
            // A is laid at x 10 with the player at 0, and B follows at 10 + 4 = 14 because A is 4
            // long.
            Assert.Equal(new[] { new Vector3(10, -2, 0), new Vector3(14, -2, 0) }, spawned.Select(s => s.transform.position));
            Assert.Equal(new[] { 4f, 10f }, spawned.Select(s => s.SegmentLength));
            GameObject coinCopy = spawned[0].ArealActivationObjects[0].gameObject;
            // Segments are copies: the copy's coin differs from the original and starts hidden,
            // and only shows once the player moves to x 5.
            Assert.True(spawned[0].gameObject.activeSelf && coinCopy != coin && !coinCopy.activeSelf);
            player.transform.position = new Vector3(5, 0, 0);
            Frames(1);
            Assert.True(coinCopy.activeSelf);

            player.transform.position = new Vector3(100, 0, 0);
            Frames(3);
            // With the player at x 100, A's copy (x 10 to 14) is culled behind, and only B's copy
            // at 14 remains.
            Assert.Equal(new[] { 14f }, spawned.Select(s => s.transform.position.x));
            spawner.ClearAllSegmentsAndResetPosition();
            // After clearing and pausing nothing is laid, so the list stays empty across the next
            // two frames.
            spawner.PauseSpawning();
            Frames(2);
            Assert.Empty(spawned);
            spawner.ResumeSpawning();
            Frames(1);
            // Once resumed, laying starts again 10 ahead of the player, at 100 + 10 = 110, with B
            // at 110 + 4 = 114.
            Assert.Equal(new[] { 110f, 114f }, spawned.Select(s => s.transform.position.x));
            // The original A never moves or activates, since only copies are placed.
            Assert.True(a.transform.position.x == 0 && !a.gameObject.activeSelf);
        }

        [Fact]
        public void ArealActivationShowsWaitsAndRetiresObjectsAroundTheReference()
        {
            GameObject reference = At("Camera", 10);
            // The reference sits at x 10, and every distance below is measured from it along x.
            ArealActivationGlobal global = ArealGlobal(reference.transform);
            ArealActivationObject inView = Areal(At("InView", 8)), kept = Areal(At("Kept", 8));
            ArealActivationObject ahead = Areal(At("Ahead", 25)), behind = Areal(At("Behind", -20));
            ArealActivationObject cut = Areal(At("Cut", 30));
            GameObject edge = At("Edge", 30);
            edge.transform.SetParent(cut.transform);
            Set(cut, "activationTransformLeft", edge.transform);
            Set(kept, "destroyWhenDeactivated", false);
            global.AddNewActivationObjects(new List<ArealActivationObject> { inView, kept, ahead, behind, cut });
            Frames(1);
            // At 8 and 2 behind, both objects show. The one at −20, 30 behind, is destroyed at
            // once.
            Assert.True(inView.gameObject.activeSelf && kept.gameObject.activeSelf && behind == null);
            // The one at 25, 15 ahead, waits hidden, and so does cut at 30.
            Assert.False(ahead.gameObject.activeSelf || cut.gameObject.activeSelf);

            // Cut's left activation edge is destroyed before the reference moves.
            UnityEngine.Object.Destroy(edge);
            reference.transform.position = new Vector3(20, 0, 0);
            Frames(1);
            // With the reference at 20, the object at 8 (12 behind) is destroyed. kept is only
            // hidden because destroyWhenDeactivated is off. ahead, now 5 ahead, shows.
            Assert.True(inView == null && kept != null && !kept.gameObject.activeSelf && ahead.gameObject.activeSelf);
            reference.transform.position = new Vector3(25, 0, 0);
            Frames(1);
            // With the reference at 25, cut is 5 ahead, the same gap at which ahead showed, yet it
            // stays hidden now that its left edge is gone.
            Assert.False(cut.gameObject.activeSelf);
        }

        [Fact]
        public void LoaderClonesASceneOverFramesIntoEmptyClonesInTheOriginalsOrder()
        {
            CloneRoadSegmentLoader loader = new GameObject("Loader").AddComponent<CloneRoadSegmentLoader>();
            new GameObject("CloneAsync").AddComponent<CloneAsyncGlobal>();
            GameObject coin = At("Coin", 1);
            RoadSegment first = Seg("First", 5, coin, At("Rock", 2)), second = Seg("Second", 7, At("Spike", 3));
            first.ArealActivationObjects.Add(Areal(coin));
            // Moving the second segment to x 18 lets the clone check use local positions, since
            // the clone's world position would differ.
            second.transform.position = new Vector3(18, 0, 0);
            loader.AddToDictionary("S1", new[] { first, second });

            RoadSegment[] clones = null;
            loader.AddClonningRoadSegmentsSceneRequest("S1", result => clones = result);
            // Cloning is spread over frames, so no result arrives within the first three.
            Frames(3);
            Assert.Null(clones);
            Frames(60);
            Assert.Equal(new[] { 5f, 7f }, clones.Select(c => c.SegmentLength));
            // The clones keep the originals' order, lengths and child counts. The first clone
            // stays inactive, and its rock remains at x 2.
            Assert.Equal(new[] { 2, 1 }, clones.Select(c => c.transform.childCount));
            Assert.True(clones[0].transform.GetChild(1).position.x == 2 && !clones[0].gameObject.activeSelf);
            Assert.Equal(3, clones[1].transform.GetChild(0).localPosition.x);
            // The clone's areal list points at its own copied coin, while the original still
            // points at the original coin with both children in place.
            Assert.Same(clones[0].transform.GetChild(0), clones[0].ArealActivationObjects.Single().transform);
            Assert.Same(coin, first.ArealActivationObjects.Single().gameObject);
            Assert.Equal(2, first.transform.childCount);
        }

        [Fact]
        public void LoaderRefusesUnknownScenesCancelsQueuedRequestsAndKeepsOneInstance()
        {
            CloneRoadSegmentLoader loader = new GameObject("Loader").AddComponent<CloneRoadSegmentLoader>();
            new GameObject("CloneAsync").AddComponent<CloneAsyncGlobal>();
            RoadSegment original = Seg("Original", 5, At("Rock", 1));
            loader.AddToDictionary("S1", new[] { original });
            RoadSegment copy = loader.CloneRoadSegmentsSceneImmediately("S1").Single();
            Assert.True(copy != original && copy.transform.GetChild(0).position.x == 1);
            // An unregistered scene name throws, both for an immediate clone and for a queued
            // request.
            Assert.Throws<Exception>(() => loader.CloneRoadSegmentsSceneImmediately("S2"));
            Assert.Throws<Exception>(() => loader.AddClonningRoadSegmentsSceneRequest("S2", null));

            int calls = 0;
            loader.AddClonningRoadSegmentsSceneRequest("S1", result => calls++);
            loader.AddClonningRoadSegmentsSceneRequest("S1", result => calls++);
            Frames(2); // the first request's clone job is under way
            // Cancelling stops the running job and the queued one, so neither callback runs and
            // calls stays 0.
            loader.CancelAllCurrentRequests();
            var results = new List<RoadSegment[]>();
            loader.AddClonningRoadSegmentsSceneRequest("S1", first =>
            {
                // A cancel made from inside a finishing callback still lets the request queued
                // right after it complete, giving exactly one result.
                loader.CancelAllCurrentRequests(); // from the finishing request's own callback
                loader.AddClonningRoadSegmentsSceneRequest("S1", results.Add);
            });
            GameObject secondLoader = new GameObject("Loader2");
            secondLoader.AddComponent<CloneRoadSegmentLoader>();
            Frames(60);
            Assert.Equal(0, calls);
            Assert.Equal(5f, results.Single().Single().SegmentLength);
            // A second loader destroys itself, and the first one stays Current.
            Assert.True(secondLoader == null);
            Assert.Same(loader, CloneRoadSegmentLoader.Current);

            loader.DestroyThisInstanceAndRoadSegments();
            Frames(1);
            // Destroying the loader also destroys the registered original segments and clears
            // Current by the next frame.
            Assert.True(loader == null && original == null && CloneRoadSegmentLoader.Current is null);
        }

        [Fact]
        public void EndlessSceneRepositoryFollowsTheRouteThenExtremeScenesUntilTheGameEnds()
        {
            CloneRoadSegmentLoader loader = new GameObject("Loader").AddComponent<CloneRoadSegmentLoader>();
            new GameObject("CloneAsync").AddComponent<CloneAsyncGlobal>();
            loader.AddToDictionary("Easy", new[] { Seg("Easy", 11, At("Rock", 1)) });
            loader.AddToDictionary("Mid", new[] { Seg("Mid", 12, At("Rock", 1)) });
            loader.AddToDictionary("Hard", new[] { Seg("Hard", 13, At("Rock", 1)) });
            GameObject holder = Inactive("Endless");
            EndlessRoadSegmentsScene endless = holder.AddComponent<EndlessRoadSegmentsScene>();
            // The levels 2, 0 and 1 belong to Hard, Easy and Mid index by index, so the route runs
            // Easy, then Mid, then Hard.
            Set(endless, "roadSegmentsSceneGroup", SceneGroup(new[] { "Hard", "Easy", "Mid" }, new[] { 2, 0, 1 }));
            Set(endless, "minRoadSegments", 3);
            Set(endless, "numberOfExtremeRoadSegments", 1);
            holder.SetActive(true);

            var taken = new List<RoadSegment>();
            for (int i = 0; i < 5; i++)
            {
                taken.Add(endless.NextRoadSegment());
                // 60 frames between takes give each scene clone time to finish before the next
                // request.
                Frames(60);
            }
            // After the route (11, 12, 13), the one extreme scene, Hard, repeats.
            Assert.Equal(new[] { 11f, 12f, 13f, 13f, 13f }, taken.Select(s => s.SegmentLength));
            Assert.Equal("Easy(Clone)", taken[0].name);

            // A one-scene route goes on to the extreme scenes, fewer than the two asked for.
            GameObject single = Inactive("Single");
            EndlessRoadSegmentsScene one = single.AddComponent<EndlessRoadSegmentsScene>();
            Set(one, "roadSegmentsSceneGroup", SceneGroup(new[] { "Mid" }, new[] { 1 }));
            Set(one, "minRoadSegments", 3);
            single.SetActive(true);
            // With a single-scene route and no extreme count set, every take is Mid, length 12.
            Assert.All(Enumerable.Range(0, 6).Select(i => { Frames(40); return one.NextRoadSegment(); }), segment => Assert.Equal(12f, segment.SegmentLength));

            endless.NextRoadSegment();
            endless.OnEndGame();
            Frames(60);
            // Ending the game deactivates the global clone runner, so no new copies are made.
            Assert.False(CloneAsyncGlobal.Current.gameObject.activeSelf);
            // Two copies of Hard made before the end are still handed out, then a segment of a
            // different length, 10.24, is returned.
            Assert.Equal(new[] { 13f, 13f, 10.24f }, Enumerable.Range(0, 3).Select(i => endless.NextRoadSegment().SegmentLength));
        }

        [Fact]
        public void PreloaderKeepsTheScenesSegmentsForGamePlayAndLoadsThemOnce()
        {
            RoadSegmentsSceneGroup group = SceneGroup(new[] { "RoadSegments/R1", "RoadSegments/R2" }, new[] { 0, 1 });
            GameSetting.CurrentSetting = Set(ScriptableObject.CreateInstance<GameSetting>(), "roadSegmentsSceneGroup", group);
            int builds = 0;
            GameObject light = null;
            RandomRoadSegmentsScene random = null;
            // This handler builds each loaded scene's contents by name: the loaders for the
            // preloader, the segments and a stray object for R1 and R2, and the random repository
            // for GamePlay.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                switch (scene.name)
                {
                    case "GamePlayPreloader":
                        new GameObject("CloneRoadSegmentLoader").AddComponent<CloneRoadSegmentLoader>();
                        new GameObject("RoadSegmentSceneLoader").AddComponent<RoadSegmentSceneLoader>();
                        break;
                    case "R1":
                        builds++;
                        light = new GameObject("Light");
                        Seg("R1a", 11).gameObject.SetActive(true);
                        break;
                    case "R2":
                        Seg("R2a", 12).gameObject.SetActive(true);
                        Seg("R2b", 13).gameObject.SetActive(true);
                        break;
                    case "GamePlay":
                        new GameObject("CloneAsync").AddComponent<CloneAsyncGlobal>();
                        GameObject holder = Inactive("Random");
                        random = Set(holder.AddComponent<RandomRoadSegmentsScene>(), "roadSegmentsSceneGroup", group);
                        holder.SetActive(true);
                        break;
                }
            };
            SceneManager.LoadScene("Scenes/GamePlayPreloader");
            Frames(20);

            CloneRoadSegmentLoader loader = CloneRoadSegmentLoader.Current;
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            // The preloader moves on to GamePlay on its own. R1's light is destroyed, so only
            // segments are kept, and both scenes are registered by name.
            Assert.True(light == null && loader.NumberOfRoadSegmentsSceneInDictionary == 2);
            RoadSegment taken = random.NextRoadSegment();
            Assert.Contains(taken.SegmentLength, new[] { 11f, 12f, 13f });
            // A taken segment is a copy moved into the GamePlay scene and still inactive.
            Assert.True(taken.gameObject.scene.name == "GamePlay" && !taken.gameObject.activeSelf);
            var held = (List<RoadSegment>)Get(random, "roadSegments");
            Assert.Equal(2, held.Count);
            Frames(60);
            // After a take the repository holds 2, and cloning brings it back to 3 or 4.
            Assert.InRange(held.Count, 3, 4);

            SceneManager.LoadScene("Scenes/GamePlayPreloader");
            Frames(20);
            Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
            // A second preloader pass builds R1 no more than once and keeps the same loader.
            Assert.True(builds == 1 && loader == CloneRoadSegmentLoader.Current);
            Assert.Equal("GamePlay", random.NextRoadSegment().gameObject.scene.name);

            // The third pass comes right after a take; the repository still refills to 3 or 4 once
            // loaded again.
            Frames(2);
            SceneManager.LoadScene("Scenes/GamePlayPreloader");
            Frames(20);
            random.NextRoadSegment();
            held = (List<RoadSegment>)Get(random, "roadSegments");
            Frames(60);
            Assert.InRange(held.Count, 3, 4);
        }

        [Fact]
        public void RoadSegmentToolsCheckPetsToggleElementsRefuseNestingAndShareTheEmptySegment()
        {
            RoadSegment empty = RoadSegment.GetEmptyRoadSegment(5);
            // Every call returns the same shared empty segment, whose length comes from the first
            // call (5), not from the later request for 8.
            Assert.True(empty == RoadSegment.GetEmptyRoadSegment(8) && empty.SegmentLength == 5);

            GameObject holder = At("Holder", 0), pet = At("Pet", 0);
            pet.transform.SetParent(holder.transform);
            pet.AddComponent<PetSummoner>();
            pet.SetActive(false);
            GameObject rock = At("Rock", 0);
            RoadSegment segment = Seg("Segment", 10, rock, holder);
            segment.CheckPetSommoner();
            // The pet is found even though it is inactive and nested under a listed element.
            Assert.True(segment.ContainPetSummoner);
            segment.RoadElements.Remove(holder);
            segment.CheckPetSommoner();
            // With its holder removed from RoadElements the pet is no longer found, so only listed
            // elements and their children are searched.
            Assert.False(segment.ContainPetSummoner);

            Call(segment, "DeactivateAllRoadElements");
            Assert.False(rock.activeSelf);
            Call(segment, "ActivateAllRoadElements");
            Assert.True(rock.activeSelf);

            segment.gameObject.SetActive(true);
            segment.Reset();
            RoadSegment inner = rock.AddComponent<RoadSegment>();
            // A RoadSegment nested inside another segment's element makes Reset throw, both on the
            // inner segment and on the outer one.
            Assert.Throws<Exception>(() => inner.Reset());
            Assert.Throws<Exception>(() => segment.Reset());
        }

        private static RoadSegment Seg(string name, float length, params GameObject[] elements)
        {
            RoadSegment segment = Inactive(name).AddComponent<RoadSegment>();
            Set(segment, "segmentLength", length);
            foreach (GameObject element in elements)
            {
                // With worldPositionStays false, the element's x from At becomes its local x in
                // the segment. That is why clones keep child x values relative to their segment.
                element.transform.SetParent(segment.transform, false);
                segment.RoadElements.Add(element);
            }
            return segment;
        }

        private static GameObject At(string name, float x)
        {
            var gameObject = new GameObject(name);
            gameObject.transform.position = new Vector3(x, 0, 0);
            return gameObject;
        }

        private static ArealActivationObject Areal(GameObject gameObject)
        {
            ArealActivationObject areal = gameObject.AddComponent<ArealActivationObject>();
            // Reset is called directly because Unity calls it only in the editor; the areal object
            // gets set up from it here.
            areal.Reset();
            return areal;
        }

        private static ArealActivationGlobal ArealGlobal(Transform reference)
        {
            GameObject gameObject = Inactive("ArealActivationGlobal");
            // The reference is injected before activation, so areal checks measure from it from
            // the first frame.
            ArealActivationGlobal global = Set(gameObject.AddComponent<ArealActivationGlobal>(), "referenceTransform", reference);
            gameObject.SetActive(true);
            return global;
        }

        private static RoadSegmentsGroup Group(int level, params RoadSegment[] segments)
        {
            RoadSegmentsGroup group = ScriptableObject.CreateInstance<RoadSegmentsGroup>();
            group.Level = level;
            group.RoadSegments.AddRange(segments);
            return group;
        }

        private static RoadSegmentsSceneGroup SceneGroup(string[] names, int[] levels)
        {
            RoadSegmentsSceneGroup group = ScriptableObject.CreateInstance<RoadSegmentsSceneGroup>();
            // allSceneNames and levels are parallel arrays: entry i of levels is the level of
            // scene i.
            Set(group, "allSceneNames", names);
            return Set(group, "levels", levels);
        }

        private static RoadSegmentsReposity Repeated(string name, params RoadSegment[] segments)
        {
            RepeatedRoadSegments reposity = Inactive(name).AddComponent<RepeatedRoadSegments>();
            ((List<RoadSegment>)Get(reposity, "segments")).AddRange(segments);
            return reposity;
        }
    }
}
