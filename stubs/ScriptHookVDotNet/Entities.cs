/*
 * Stand-in for the script host's entities: peds, vehicles, blips and cameras, each with a handle
 * from the in-memory World. Each change a player would see prints one line. An entity is on screen,
 * not occluded and visible unless a test says otherwise.
 */
using System;
using GTA.Math;

namespace GTA
{
    public abstract class Entity
    {
        internal Entity(int handle, Model model, Vector3 position)
        {
            Handle = handle;
            Model = model;
            Position = position;
        }

        public int Handle { get; }

        public Model Model { get; internal set; }

        public Vector3 Position { get; set; }

        public float Heading { get; set; }

        public bool IsOnScreen { get; set; } = true;

        public bool IsOccluded { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool Exists()
        {
            return World.Find(Handle) == this;
        }

        public bool IsInRangeOf(Vector3 position, float range)
        {
            return Position.DistanceTo(position) < range;
        }

        public void Explode()
        {
            // Only prints a line; the script host's Explode sets off an explosion at the entity in
            // the game.
            Console.WriteLine(this + " explodes at " + Position);
        }

        public override string ToString()
        {
            return GetType().Name.ToLowerInvariant() + " " + Handle + " (" + Model + ")";
        }
    }

    public class Ped : Entity
    {
        bool bulletProof, collisionProof, explosionProof, fireProof, meleeProof;

        internal Ped(int handle, Model model, Vector3 position) : base(handle, model, position)
        {
            Task = new Tasks(this);
        }

        public Tasks Task { get; }

        public Vehicle CurrentVehicle { get; internal set; }

        /// <summary>
        /// Always the player's group in this stub, whatever the ped, unlike the script host, which
        /// reports the group the ped is really in.
        /// </summary>
        public PedGroup CurrentPedGroup => PedGroup.OfPlayer;

        public DrivingStyle DrivingStyle { get; set; }

        public bool NeverLeavesGroup { get; set; }

        public bool AlwaysKeepTask { get; set; }

        public bool IsBulletProof { get { return bulletProof; } set { bulletProof = Proof("bullet", value); } }
        public bool IsCollisionProof { get { return collisionProof; } set { collisionProof = Proof("collision", value); } }
        public bool IsExplosionProof { get { return explosionProof; } set { explosionProof = Proof("explosion", value); } }
        public bool IsFireProof { get { return fireProof; } set { fireProof = Proof("fire", value); } }
        public bool IsMeleeProof { get { return meleeProof; } set { meleeProof = Proof("melee", value); } }

        public bool IsInGroup { get; internal set; }
        public bool IsAlive { get; set; } = true;
        public bool IsDead => !IsAlive;
        public bool IsHuman { get; set; } = true;
        public bool IsInjured { get; set; }
        public bool IsInAir { get; set; }
        public bool IsInWater { get; set; }
        public bool IsInCombat { get; set; }
        public bool IsInMeleeCombat { get; set; }
        public bool IsInCoverFacingLeft { get; set; }
        public bool IsAimingFromCover { get; set; }
        public bool IsGoingIntoCover { get; set; }
        public bool IsBeingJacked { get; set; }
        public bool IsBeingStealthKilled { get; set; }
        public bool IsBeingStunned { get; set; }
        public bool IsDoingDriveBy { get; set; }
        public bool IsDucking { get; set; }
        public bool IsGettingIntoAVehicle { get; set; }
        public bool IsGettingUp { get; set; }
        public bool IsInBoat { get; set; }
        public bool IsInPlane { get; set; }
        public bool IsInSub { get; set; }
        public bool IsInPoliceVehicle { get; set; }
        public bool IsInHeli => IsInVehicle() && CurrentVehicle.Model.IsHelicopter;
        public bool IsInFlyingVehicle => IsInHeli || IsInPlane;
        public bool IsInTrain => IsInVehicle() && CurrentVehicle.Model.Kind == "train";

        public bool IsInVehicle()
        {
            return CurrentVehicle != null;
        }

        public bool IsInCover()
        {
            // Always false in this stub, unlike the script host, which asks the game whether the
            // ped is in cover.
            return false;
        }

        public bool IsAttached()
        {
            // Always false here; the script host asks the game whether the entity is attached to
            // another one.
            return false;
        }

        /// <summary>The bone's position: the ped's position plus the offset.</summary>
        public Vector3 GetBoneCoord(Bone bone, Vector3 offset)
        {
            // The bone argument is ignored: the stub adds the offset to the ped's position, where
            // the script host gives the world position of that bone with the offset applied.
            return Position + offset;
        }

        internal void ChangeModel(Model model)
        {
            Console.WriteLine(this + " model -> " + model);
            Model = model;
        }

        bool Proof(string kind, bool value)
        {
            Console.WriteLine(this + " " + kind + " proof " + (value ? "on" : "off"));
            return value;
        }
    }

    public class Vehicle : Entity
    {
        float engineHealth = 1000f;

        internal Vehicle(int handle, Model model, Vector3 position) : base(handle, model, position)
        {
        }

        public float Speed { get; set; }

        public bool HasAlarm { get; set; }

        public bool AlarmActive { get; private set; }

        public float EngineHealth
        {
            get { return engineHealth; }
            set { Console.WriteLine(this + " engine health " + value); engineHealth = value; }
        }

        public void StartAlarm()
        {
            if (!HasAlarm)
                return;
            Console.WriteLine(this + " alarm started");
            AlarmActive = true;
        }

        public void Repair()
        {
            Console.WriteLine(this + " repaired");
            engineHealth = 1000f;
        }
    }

    public class Tasks
    {
        readonly Ped ped;

        internal Tasks(Ped ped)
        {
            this.ped = ped;
        }

        void Give(string task)
        {
            // Every task only prints here; the script host hands each one to the ped through a
            // game native.
            Console.WriteLine(ped + " task: " + task);
        }

        public void ClearAll() => Give("clear all");
        public void ClearAllImmediately() => Give("clear all immediately");
        public void UseMobilePhone() => Give("use mobile phone");
        public void UseMobilePhone(int duration) => Give("use mobile phone for " + duration + " ms");
        public void CruiseWithVehicle(Vehicle vehicle, float speed) => Give("cruise with " + vehicle + " at " + speed);
        public void FleeFrom(Ped ped) => Give("flee from " + ped);
        public void DriveTo(Vehicle vehicle, Vector3 position, float radius, float speed) => Give("drive " + vehicle + " to " + position + " at " + speed + " (" + ped.DrivingStyle + ")");
        public void FightAgainstHatedTargets(float radius) => Give("fight hated targets within " + radius);
    }

    public class PedGroup
    {
        internal static readonly PedGroup OfPlayer = new PedGroup();

        public void Add(Ped ped, bool leader)
        {
            ped.IsInGroup = true;
            Console.WriteLine(ped + " joins the player's group" + (leader ? " as leader" : ""));
        }
    }

    /// <summary>A map blip. Its state lives in the World under its handle.</summary>
    public class Blip
    {
        internal Vector3 position;
        BlipSprite sprite;
        BlipColor color;
        int alpha = 255;
        bool isShortRange = true;

        public Blip(int handle)
        {
            Handle = handle;
        }

        public int Handle { get; }

        Blip State => World.FindBlip(Handle) ?? this;

        public Vector3 Position => State.position;

        public BlipSprite Sprite
        {
            get { return State.sprite; }
            set { Change("sprite " + value); State.sprite = value; }
        }

        public BlipColor Color
        {
            get { return State.color; }
            set { Change("color " + value); State.color = value; }
        }

        public int Alpha
        {
            get { return State.alpha; }
            set { if (State.alpha != value) Change("alpha " + value); State.alpha = value; }
        }

        public bool IsShortRange
        {
            get { return State.isShortRange; }
            set { Change("short range " + (value ? "on" : "off")); State.isShortRange = value; }
        }

        public bool Exists()
        {
            return World.FindBlip(Handle) != null;
        }

        void Change(string what)
        {
            Console.WriteLine(this + " " + what);
        }

        public override string ToString()
        {
            return "blip " + Handle;
        }
    }

    public class Camera
    {
        internal Camera(int handle)
        {
            Handle = handle;
        }

        public int Handle { get; }

        public override string ToString()
        {
            return "camera " + Handle;
        }
    }

    public enum Bone
    {
        IK_Head = 12844,
    }

    public enum DrivingStyle
    {
        IgnoreLights = 2883621,
        SometimesOvertakeTraffic = 5,
        Rushed = 1074528293,
    }

    public enum BlipSprite
    {
        Chinese = 76,
    }

    public enum BlipColor
    {
        Yellow = 5,
    }
}
