//Stands in for the game and its .NET ScriptHook: the player, cars and places of the game world.
//Every change a script makes to them is printed by the host.
using System;

namespace GTA
{
    public enum VehicleSeat
    {
        Driver
    }

    public struct Vector3
    {
        private static readonly Random random = new Random();

        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// A point the given distance away, in a random direction on the ground plane.
        /// </summary>
        public Vector3 Around(float Distance)
        {
            double angle = random.NextDouble() * 2 * Math.PI;
            return new Vector3(X + Distance * (float)Math.Cos(angle), Y + Distance * (float)Math.Sin(angle), Z);
        }
    }

    public class Model
    {
        public Model(string Name)
        {
            this.Name = Name;
        }

        internal string Name { get; private set; }
    }

    public static class World
    {
        public static Vehicle CreateVehicle(Model Model, Vector3 Position)
        {
            Host.Current.Print("vehicle created: " + Model.Name + " at " + Host.Format(Position));
            return new Vehicle(Model, Position);
        }
    }

    public class Player
    {
        //The player starts on foot at a fixed place.
        public Ped Character { get; } = new Ped(new Vector3(100f, 200f, 10f));

        /// <summary>
        /// Control starts on. The host prints each write.
        /// </summary>
        public bool CanControlCharacter
        {
            set { Host.Current.Print("player control: " + (value ? "on" : "off")); }
        }
    }

    public class Ped
    {
        private Vector3 position;

        internal Ped(Vector3 position)
        {
            this.position = position;
        }

        /// <summary>
        /// Where the ped stands, or where its vehicle is while it sits in one.
        /// </summary>
        public Vector3 Position
        {
            get { return CurrentVehicle == null ? position : CurrentVehicle.Position; }
        }

        public Vehicle CurrentVehicle { get; private set; }

        public bool WillFlyThroughWindscreen
        {
            set { Host.Current.Print("player: WillFlyThroughWindscreen = " + value); }
        }

        public bool isInVehicle()
        {
            return CurrentVehicle != null;
        }

        public void WarpIntoVehicle(Vehicle Vehicle, VehicleSeat Seat)
        {
            CurrentVehicle = Vehicle;
            Host.Current.Print("player into vehicle: " + Vehicle.Model.Name + ", seat " + Seat);
        }
    }

    /// <summary>
    /// The host prints every write to a vehicle, each on a line of its own.
    /// </summary>
    public class Vehicle
    {
        internal Vehicle(Model model, Vector3 position)
        {
            Model = model;
            Position = position;
        }

        internal Model Model { get; private set; }

        internal Vector3 Position { get; private set; }

        public bool CanBeDamaged
        {
            set { Changed("CanBeDamaged", value); }
        }

        public bool CanBeVisiblyDamaged
        {
            set { Changed("CanBeVisiblyDamaged", value); }
        }

        public bool CanTiresBurst
        {
            set { Changed("CanTiresBurst", value); }
        }

        public int Health
        {
            set { Changed("Health", value); }
        }

        public void Wash()
        {
            Host.Current.Print("vehicle " + Model.Name + ": Wash()");
        }

        private void Changed(string property, object value)
        {
            Host.Current.Print("vehicle " + Model.Name + ": " + property + " = " + value);
        }
    }
}
