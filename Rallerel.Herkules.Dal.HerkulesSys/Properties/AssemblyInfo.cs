using Rallerel.Herkules.SharedInterfaces.Attributes;

// Der DataBaseManager des Kernels erzeugt die hier genannte Zugriffsschicht.
[assembly: DataAccessLayer("Rallerel.Herkules.Dal.HerkulesSys.DalHerkulesSys")]
