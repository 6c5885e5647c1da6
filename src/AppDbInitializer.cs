/*
 * Fills an empty database with starting data. Seed adds Canal, Lector and Course rows, and
 * SeedUsersAndRolesAsync adds two Identity roles and two accounts. Each method opens its own
 * service scope from the application's root provider, and everything it resolves is disposed when
 * the method ends. Each table, role or account is written only when it is missing, so calling both
 * methods on every start leaves existing data alone. Seed has to save Canal and Lector rows before
 * courses, because course rows refer to them by key. SeedUsersAndRolesAsync has to create the
 * roles before it assigns users to them.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using webAppCourse.Models;

namespace webAppCourse.Data
{
    /// <summary>
    /// Holds only static methods and no state; callers pass the built application so the methods
    /// can reach its registered services.
    /// </summary>
    public class AppDbInitializer
    {
        /// <summary>
        /// Runs synchronously. Each block checks one table with Any and, when that table has no
        /// rows, adds its whole seed list and saves. A table that already has even one row is
        /// skipped entirely, so seed rows are never merged into partly filled tables.
        /// </summary>
        public static void Seed(IApplicationBuilder applicationBuilder)
        {
            // Disposing the scope at the end of the using block also disposes the context resolved
            // from it.
            using (var serviceScope = applicationBuilder.ApplicationServices.CreateScope())
            {
                // The context comes from the scope, so it lives only as long as this seeding pass.
                var context = serviceScope.ServiceProvider.GetService<AppDbContext>();
                // EnsureCreated creates the database and every table of the model when no database
                // exists, and otherwise leaves it as it is; it does not run migrations.
                context.Database.EnsureCreated();


                // Any becomes an existence query, so the three Canal rows below are added only
                // when the table is empty.
                if (!context.Chanels.Any())
                {
                    // AddRange only marks the new rows as Added; nothing reaches the database
                    // until SaveChanges.
                    context.Chanels.AddRange(new List<Canal>()
                    {
                        new Canal()
                        {
                            Name = "Programuj s radosťou",
                            Logo = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                            Description = "Vytvárame kurzy pre programovanie používateľov od začiatočníkov až po pokročilých nájdeš u nás množstvo rôznych tutorialov tak načo čakáš vyber si jeden z nich",
                        },
                        new Canal()
                        {
                            Name = "Kurzy pre teba",
                            Logo = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                            Description = "Vytvárame kurzy pre programovanie používateľov od začiatočníkov až po pokročilých nájdeš u nás množstvo rôznych tutorialov",
                        },
                        new Canal()
                        {
                            Name = "Online Kurzy",
                            Logo = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                            Description = "Vytvárame kurzy pre programovanie používateľov od začiatočníkov až po pokročilých nájdeš u nás množstvo rôznych tutorialov",
                        }
                    });
                    // Saving here, before the course block, gives the Canal rows their generated
                    // keys in the database so that the seeded courses' ChanelId values point at
                    // stored rows.
                    context.SaveChanges();
                }

              

                // Lector rows follow the same rule: five are inserted, and only into an empty
                // table.
                if (!context.lectors.Any())
                {
                    // Each Bio is joined from three string literals with +, which the compiler
                    // folds into one constant string.
                    context.lectors.AddRange(new List<Lector>()
                    {
                        new Lector()
                        {
                            FullName = "Eva Horná",
                            Bio = "Lektor zaoberajúci sa programovaním v jazykoch C++, C#, Java " +
                            "Ďalšie programátorské tutoriály (a rady pre život v IT svete) nájdeš na mojom youtube a webe. Na internete pôsobím roky. Som autorom kurzu na tejto stránke." +
                            "Robíme WordPress a potom desiatok ďalších kurzov, ktoré nájdeš aj tu.",
                            ProfilePictureURL = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                        },
                        new Lector()
                        {
                            FullName = "Tomáš Lipa",
                            Bio = "Lektor zaoberajúci sa programovaním v jazykoch C++, C#, Java " +
                            "Ďalšie programátorské tutoriály (a rady pre život v IT svete) nájdeš na mojom youtube a webe. Na internete pôsobím roky. Som autorom kurzu na tejto stránke." +
                            "Robíme WordPress a potom desiatok ďalších kurzov, ktoré nájdeš aj tu.",
                            ProfilePictureURL = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                        },
                        new Lector()
                        {
                            FullName = "Martin Brezina",
                            Bio = "Lektor zaoberajúci sa programovaním v jazykoch C++, C#, Java " +
                            "Ďalšie programátorské tutoriály (a rady pre život v IT svete) nájdeš na mojom youtube a webe. Na internete pôsobím roky. Som autorom kurzu na tejto stránke." +
                            "Robíme WordPress a potom desiatok ďalších kurzov, ktoré nájdeš aj tu.",
                            ProfilePictureURL = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                        },
                        new Lector()
                        {
                            FullName = "Pavol Dub",
                            Bio = "Lektor zaoberajúci sa programovaním v jazykoch C++, C#, Java " +
                            "Ďalšie programátorské tutoriály (a rady pre život v IT svete) nájdeš na mojom youtube a webe. Na internete pôsobím roky. Som autorom kurzu na tejto stránke." +
                            "Robíme WordPress a potom desiatok ďalších kurzov, ktoré nájdeš aj tu.",
                            ProfilePictureURL = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                        },
                        new Lector()
                        {
                            FullName = "Rastislav Brezina",
                            Bio = "Lektor zaoberajúci sa programovaním v jazykoch C++, C#, Java " +
                            "Ďalšie programátorské tutoriály (a rady pre život v IT svete) nájdeš na mojom youtube a webe. Na internete pôsobím roky. Som autorom kurzu na tejto stránke." +
                            "Robíme WordPress a potom desiatok ďalších kurzov, ktoré nájdeš aj tu.",
                            ProfilePictureURL = "https://upload.wikimedia.org/wikipedia/commons/9/99/Sample_User_Icon.png",
                        }
                    });
                    // Lector rows are saved before the courses for the same reason as the Canal
                    // rows: every course names one through LectorId.
                    context.SaveChanges();
                }

                // Six courses are inserted when the Courses table is empty. Their ChanelId values
                // stay within 1 to 3 and their LectorId values within 1 to 5, matching the three
                // Canal rows and five Lector rows added above.
                if (!context.Courses.Any())
                {
                    // Four courses use CourseCategory.Programming, one uses Language and one uses
                    // Marketing for MovieCategory. Five use CourseRequierment.Zaciatocnik and the
                    // last uses Pokrocilý.
                    context.Courses.AddRange(new List<Course>()
                    {
                        new Course()
                        {
                            // ChanelId and LectorId here are raw key values that assume the
                            // identity columns numbered the rows seeded above from 1 in list
                            // order.
                            Name = "C# kurz",
                            Description = "Nauč sa programovať v jazyku C#",
                            Price = 40,
                            ImageURL = "https://encrypted-tbn0.gstatic.com/images?q=tbn:ANd9GcT6qWpNrEBPkWYV_17YGqbh5jcUjD7VfFLujw&usqp=CAU",
                            ChanelId = 3,
                            LectorId = 3,
                            MovieCategory = CourseCategory.Programming,
                            DescriptionDetail = "Tento kurz ťa prevedie programovaním v jazyku C#, Online kurz C# pre začiatočníkov je určený pre úplných začiatočníkov, ktorí chcú začať programovať. Kurz je koncipovaný tak, aby jednotlivé kapitoly išli od jednoduchších tém k zložitejším. V kurze nájdeš domáce úlohy, na ktorých si vyskúšaš svoje vedomosti. Ak budeš mať nejakú otázku, môžeš napísať diskusie a rád tvoje otázky zodpoviem.",
                            CourseRequierment = CourseRequierment.Zaciatocnik,


                        },
                        new Course()
                        {
                            Name = "Programovanie v Java",
                            Description = "Základný kurz programovania v jazyku Java",
                            Price = 30,
                            ImageURL = "https://codersera.com/blog/wp-content/uploads/2019/06/java_logo_640.jpg",
                            ChanelId = 1,
                            LectorId = 1,
                            MovieCategory = CourseCategory.Programming,
                            DescriptionDetail = "Naučím ťa programovať v jazyku java. Kurz je poňatý od úpplných základov takže sa nemáš čoho obávať."+
                            "Tento online kurz sa venuje Jazyku java. Na skutočných príkladoch sa naučíš syntax a pravidlá jazyka, ktoré platia všade, aj keby neskôr skočíš na server." +
                            "Na konci budeš vedieť Javu používať ako svoj rodný jazyk." +
                            "Okrem iného sa naučíš: " +
                            "syntax a pravidlá jazyka Java" +
                            "Java objektové programovanie " +
                            "asynchrónne programovanie, async/await, promises ",
                            CourseRequierment = CourseRequierment.Zaciatocnik,
                            

                        },
                        new Course()
                        {
                            Name = "Základy programovania",
                            Description = "nauč sa programovať ešte dnes",
                            Price = 9,
                            ImageURL = "https://www.literama.sk/data/KATEGORIA/photos/329/programovanie-66.jpg",
                            ChanelId = 2,
                            LectorId = 4,
                            MovieCategory = CourseCategory.Programming,
                            DescriptionDetail = "Naučím ťa programovať. Lebo je to sranda. Poťukáš gombíky a stanú sa veci! A to je super. " +
                            "Programovanie vie byť frustrujúce a búchaš si hlavu o stenu, pretože programovanie je o riešení problémov. Nič iné to nie je. Len pozri, toto nefunguje a ty si trieskaš čelo o betón, až kým nezačne. Ale keď začne? Keď vyriešiš problém? Cítiš sa jak najmúdrejší ďábel. " +
                            "Použijem PHPčko. Bežia na ňom WordPress/Laravel/Joomla/Drupal/Magento/celý svet a Wikipedia, ale je to jedno. " +
                            "Pretože ja ťa budem učiť princípy programovania a algoritmov a rozmýšľania a objektovo ťa naorientujem a to platí všade. Na dôkaz čas od času ukážem kód v Pythone, Ruby a JavaScripte.",
                            CourseRequierment = CourseRequierment.Zaciatocnik,
                        },
                        new Course()
                        {
                            Name = "Programovanie C++",
                            Description = "Nauč sa základy jazyka C++",
                            Price = 14,
                            ImageURL = "https://miro.medium.com/max/1200/1*oFfl-1UKLtd8XOswpwgriA.png",
                            ChanelId = 2,
                            LectorId = 2,
                            MovieCategory = CourseCategory.Programming,
                            DescriptionDetail = "Kurz C++ Elementary je online kurz určený pre každého, kto chce začať programovať, alebo aspoň pre toho, kto sa chce učiť vyššie programovacie jazyky, medzi ktoré patrí aj jazyk C++. Programovanie v jazyku C++ je náročnejšie, preto to nemožno zhrnúť v jednom online kurze. Práve preto pre teba pripravujeme ďalšie kurzy jazyka C++, ktoré budú postupne na seba nadväzovať." +
                            "Jazyk C++ je stále veľmi populárnym jazykom. Od obdobia, kedy boli publikované prvé štandardy jazyka C++, sa veľmi rýchlo posunul na top pozície a tam si drží akúsi rovnakú líniu dlhdobo. V oblasti vyšších programovacích jazykov mu dobre konkuruje len jazyk Java. C++ je jazyk objektovo orientovaný, ktorý podporuje sekvenčné, procedurálne i generické programovanie. Medzi jeho prednosti patria výkonný kompilátor, rýchly spustiteľný a ľahko udržiavateľný kód." +
                            "Tento jazyk je súčasťou každého štúdia, ktoré je zamerané na informačné technológie. Učí sa aj na iných odboroch technického zamerania. Používa sa v oblasti ekonomiky, videnia počítača, počítačovej grafike, počítačových hrách, vstavaných systémoch, komunikačných systémoch, tiež v automatizácii a robotike." +
                            "Jazyk C++ bude pre teba prínosom. Môže sa stať dokonca tvojím hlavným programovacím jazykom. Myslím si, že každý dobrý programátor by mal vedieť aspoň jeden vyšší programovací jazyk, ak nie dokonca viac. " +
                            "Tento kurz sa snaží pozerať na problematiku od základov a veľmi detailne, preto neoľutuješ, že si ho absolvoval.",
                            CourseRequierment = CourseRequierment.Zaciatocnik,

                        },
                        new Course()
                        {
                            Name = "SQL databázy",
                            Description = "Základy tvorby datáz v SQL",
                            Price = 68,
                            ImageURL = "https://i0.wp.com/learn.onemonth.com/wp-content/uploads/2019/07/image2-1.png?fit=600%2C315&ssl=1",
                            ChanelId = 2,
                            LectorId = 3,
                            MovieCategory = CourseCategory.Language,
                            DescriptionDetail = "V tomto online kurze sa naučíš komunikovať s databázami. " +
                            "Databáza skladuje údaje a dokáže ti ich poskytnúť, ak sa správne spýtaš. To sa naučíš. " +
                            "Každá moderná stránka a aplikácia používa databázu. Všetky príspevky na sociálnej sieti, všetky produkty v eshope, všetky kurzy na tejto stránke sú uložené v databáze. Aj text, ktorý práve čítaš. " +
                            "Kontakty a SMSky v telefóne? Databáza. Že ti to zobrazí správne číslo. Správna žiadosť na databázu. " +
                            "Databáza drží údaje, dovolí ti pridávať nové, upravovať a mazať existujúce a vyberať špecifické údaje na základe podmienok. Ak si napríklad v e-shope vyberieš kategóriu vysávače, nechceš tam vidieť klobásy. Preto si potrebuješ správne navrhnúť databázu a klásť jej správne otázky. Okrem toho údaje v databáze vieš analyzovať, robiť medzi nimi výpočty a štatistku. Koľko červených kolobežiek sa predalo v druhý pondelok tretieho mesiaca poobede? " +
                            "Databáza sa nepýta prečo to potrebuješ vedieť, ale ak jej dáš správnu žiadosť, dostaneš správnu odpoveď.",
                            CourseRequierment = CourseRequierment.Zaciatocnik,

                        },
                        new Course()
                        {
                            Name = "Kurz fotografovania",
                            Description = "Kurz fotografovania pre pokročilých",
                            Price = 55,
                            ImageURL = "http://bfhm.cz/wp-content/uploads/cursos-de-fotografia-3.jpg",
                            ChanelId = 2,
                            LectorId = 5,
                            MovieCategory = CourseCategory.Marketing,

                            DescriptionDetail = "V tomto online kurze fotografovania pre pokročilých sa naučíš sa naučíš veľa o svetle. A ty už možno tušíš, že práve svetlo rozhodne o atraktivite tvojej fotografie. Zvládni dokonalý portrét s bleskom aj v ateliéri a objav aké to je fotografovať glamour. " +
                            "V kurze na teba čakajú desiatky profesionálne spracovaných videotutoriálov, pomocou ktorých sa krok za krokom naučíš pokročilé techniky fotografovania z pohodlia domova. " +
                            "V online kurze na teba čakajú tieto témy: " +
                            "Fotografovanie za znížených svetelných podmienok, technika osvetlenia fotografie ",
CourseRequierment = CourseRequierment.Pokrocilý,

                        },
                    });
                    // A single SaveChanges writes all six courses; on a relational provider it
                    // runs in one transaction, so either all of them are stored or none are.
                    context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Asynchronous step for Identity data. It resolves RoleManager and UserManager from one
        /// scope and creates the Admin and User roles when they are missing. It then creates each
        /// of the two seed accounts when no user has that account's email, and puts each new
        /// account into its role.
        /// </summary>
        public static async Task SeedUsersAndRolesAsync(IApplicationBuilder applicationBuilder)
        {
            // The managers resolved here belong to this scope and are used only inside the block.
            using (var serviceScope = applicationBuilder.ApplicationServices.CreateScope())
            {
                //Roles
                var roleManager = serviceScope.ServiceProvider.GetRequiredService<RoleManager<IdentityRole>>();
                // Checking with RoleExistsAsync before CreateAsync makes the role step repeatable:
                // once both roles exist, later starts create nothing. These role names must match
                // the strings passed to AddToRoleAsync below, because roles are looked up by name.
                if (!await roleManager.RoleExistsAsync("Admin"))
                    await roleManager.CreateAsync(new IdentityRole("Admin"));
                // The User role is created the same way; it is the role given to the test account.
                if (!await roleManager.RoleExistsAsync("User"))
                    await roleManager.CreateAsync(new IdentityRole("User"));

                //Users
                var userManager = serviceScope.ServiceProvider.GetRequiredService<UserManager<ApplicationUser>>();
                // The passwords come from the settings, so a deployment sets its own.
                var configuration = serviceScope.ServiceProvider.GetRequiredService<IConfiguration>();
                // Both the lookup and the creation use this value, so the check below finds an
                // account created on an earlier start.
                string adminUserEmail = "admin.com";

                // The search uses the normalized form of the email, so with the default normalizer
                // letter case does not matter.
                var adminUser = await userManager.FindByEmailAsync(adminUserEmail);
                // Only a missing account is created. An existing admin keeps its stored password
                // and roles even if the configured password later changes.
                if (adminUser == null)
                {
                    // EmailConfirmed is set to true at creation, so the account is stored as
                    // already confirmed.
                    var newAdminUser = new ApplicationUser()
                    {
                        FullName = "Admin",
                        UserName = "admin",
                        Email = adminUserEmail,
                        EmailConfirmed = true,
                    };
                    // CreateAsync hashes the password read from the SeedUsers:AdminPassword
                    // setting and stores the new user with that hash.
                    await userManager.CreateAsync(newAdminUser, configuration["SeedUsers:AdminPassword"]);
                    // AddToRoleAsync finds the role by name, so it depends on the Admin role
                    // created at the top of this method.
                    await userManager.AddToRoleAsync(newAdminUser, "Admin");
                }

                // The test account goes through the same find-then-create steps as the admin
                // account, with its own email and settings key.
                string appUserEmail = "test@email.com";

                // A user already registered under this email stops the test account from being
                // created again.
                var appUser = await userManager.FindByEmailAsync(appUserEmail);
                if (appUser == null)
                {
                    var newAppUser = new ApplicationUser()
                    {
                        FullName = "Test",
                        UserName = "test",
                        Email = appUserEmail,
                        EmailConfirmed = true
                    };
                    // Its password comes from SeedUsers:TestPassword, a separate key from the
                    // admin password.
                    await userManager.CreateAsync(newAppUser, configuration["SeedUsers:TestPassword"]);
                    // This account gets only the User role, not Admin.
                    await userManager.AddToRoleAsync(newAppUser, "User");
                }
            }
        }
    }
}
