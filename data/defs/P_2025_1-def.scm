(def-version P_2025)
(base-version P_2025)
(lg "PSY")
(lg "PSY1" (diag "F3"))
