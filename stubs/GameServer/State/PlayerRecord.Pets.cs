// Stand-in for the game's servers: the player record's pets (config/pet: a row a pet, then its
// levels as "attributes|growth to the next level|icon", -1 at the top) and the pet food the pet
// screen feeds (its config/wuPin row's first effect is the growth one gives). A new role has the
// first pet of the table and five of the food.
using System.Collections.Generic;
using System.Linq;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        /// <summary>The item ChongwuUIControl feeds.</summary>
        public const int PetFood = 11000027;

        public sealed class Pet
        {
            public int Id;
            public int Lv = 1;
            public long Exp;
        }

        public readonly List<Pet> Pets = new List<Pet>();

        public void NewPets(ConfigTables tables)
        {
            string[] first = tables.Table("pet", 4).FirstOrDefault();
            if (first != null)
            {
                Pets.Add(new Pet { Id = int.Parse(first[0]) });
            }
            if (tables.Table("wuPin", 21).Any(c => c[0] == PetFood.ToString()))
            {
                AddGoods(PetFood, 5);
            }
        }
    }
}
